/*
 * Button handler that opens a panel, shows the cursor, blocks skill activation and plays a click
 * sound.
 */
using UnityEngine;

public class ActiveObject : MonoBehaviour
{
    public GameObject obj;

    public void OnClick()
    {
        obj.SetActive(true);
        Cursor.visible = true;
        SkillParent.canActiveSkill = false;
        SoundManager.instance.PlayClickSound();
    }
}
