/*
 * Runs the pause menu: Escape toggles the panel, the cursor and SkillParent.canActiveSkill
 * together. The buttons resume or quit, and the sliders set the music and effect volumes, shown as
 * whole percentages.
 */
using UnityEngine;
using UnityEngine.UI;

public class PausePanel : MonoBehaviour
{
    public ThemeSoundManager Theme;
    public Slider sliderTheme;
    public Text textTheme;
    public SoundManager Effect;
    public Slider sliderEffect;
    public Text textEffect;
    public GameObject pauseObj;
    public bool isActive;
    public SkillManage skillDel;
    public GameObject stat;

    private void Start()
    {
        pauseObj.SetActive(false);
    }

    /// <summary>
    /// The cursor follows the pause panel each frame, except that the open skill panel keeps it shown.
    /// </summary>
    void Update()
    {
        if(pauseObj.activeSelf) {
            Cursor.visible = true;
        } else if(!skillDel.isActive) {
            Cursor.visible = false;
        }
        // Escape toggles only while the stat panel, the map and the skill panel are all closed, so
        // the pause menu never opens on top of another panel.
        if(!stat.activeSelf && !MapCreator.instance.mapActive && !skillDel.isActive && Input.GetKeyDown(KeyCode.Escape)) {
            isActive = !isActive;
            if(isActive)
            Cursor.visible = true;
            else
                Cursor.visible = false;
            pauseObj.SetActive(isActive);
            if(isActive)
            SkillParent.canActiveSkill = false;
            else
                SkillParent.canActiveSkill = true;
        }
    }

    public void onThemeSoundSliderValueChanged()
    {
        Theme.adjustVolume(sliderTheme.value);
        // The value is scaled before the cast truncates it, so 0.756 shows as BGM:75.
        textTheme.text = "BGM:" + (int)(sliderTheme.value * 100);
    }

    public void onEffectSoundSliderValueChanged()
    {
        Effect.adjustVolume(sliderEffect.value);
        textEffect.text = "EFFECT:" + (int)(sliderEffect.value * 100);
    }

    public void onClickExitButton()
    {
        Application.Quit();
    }

    public void onClickResume()
    {
        // Resume mirrors closing the panel with Escape, so isActive stays in step with the panel's
        // active state.
        isActive = false;
        pauseObj.SetActive(isActive);
        Cursor.visible = false;
        SkillParent.canActiveSkill = true;
    }
}
