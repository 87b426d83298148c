/*
 * Base for casting skills. Subclasses supply the cost, cooldowns, name, placement, area and the
 * Trigger test, while UseSkill runs a two-stage cast: a charge bar fills over useCooldown, then a
 * confirm step fires once the cursor is inside the skill area. Build must run before UseSkill,
 * since it creates the bar and area objects that UseSkill drives. CoolDown counts the reuse timer
 * down on its own.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class SkillParent : MonoBehaviour
{
    public string skillName;
    public float timer;
    public float useTimer;
    public float useCooldown;
    public float cooldown = 1;
    public GameObject obj;
    public KeyCode key;
    protected int manaCost;
    public string skillPlace;
    public bool activeSkill;
    static public bool canActiveSkill = true;
    public bool holding;

    public GameObject cursor;
    public GameObject useTimerBar;
    public GameObject useTimerBarIn;
    public GameObject skillArea;
    public SkillArea skillArea_;
    public GameObject insideImage;
    public SpriteRenderer areaSprite;
    public Image useTimerBarInImg;

    protected abstract void setSkillArea();
    protected abstract void SetSkillPlace();
    protected abstract void SetManaCost();
    protected abstract bool Trigger();
    protected abstract void setUseCooldown();
    protected abstract void SetCooltime();
    protected abstract void SetSkillName();
    public void Build()
    {
        cursor = GameObject.Find("cursor");
        // The bar is a copy of the cursor's first child, kept one unit above the cursor; its own
        // first child holds the Image whose fill shows the charge.
        useTimerBar = Instantiate(cursor.transform.GetChild(0).gameObject);
        useTimerBar.transform.SetParent(cursor.transform);
        useTimerBar.transform.localPosition = new Vector3(0, 1, 0);
        useTimerBarIn = useTimerBar.transform.GetChild(0).gameObject;
        useTimerBarInImg = useTimerBarIn.GetComponent<Image>();
        useTimerBar.SetActive(false);
        useTimerBar.name = skillName;

        // The area is a copy of the player's third child, placed under SkillAreas and linked both
        // ways, so SkillArea can report cursor overlap back to this skill.
        skillArea = Instantiate(Player.instance.gameObject.transform.GetChild(2).gameObject);
        skillArea.transform.SetParent(GameObject.Find("SkillAreas").transform);
        skillArea.transform.localPosition = Vector3.zero;
        skillArea.SetActive(false);
        skillArea_ = skillArea.GetComponent<SkillArea>();
        skillArea_.skill = this;
        areaSprite = skillArea.GetComponent<SpriteRenderer>();
        SetManaCost();
        SetCooltime();
        SetSkillName();
        SetSkillPlace();
        setUseCooldown();
        setSkillArea();
    }
    protected void UseSkill()
    {
        if (canActiveSkill == false)
        {
            return;
        }
        if (SkillManage.instance.isActive == true)
            return;
        // Mana is only checked here, before the skill is asked; the alert shows while its input is
        // held. It is spent at the moment of casting.
        if (ManaManager.instance.curMana < manaCost)
        {
            if (Input.GetKey(key))
                Alert.instance.ShowMsg(Alert.AlertType.useSkill_LowMana);
            return;
        }
        // A timer above zero means the skill is cooling down; if Trigger fails or the cooldown is
        // running, the else branch resets the charge.
        if (timer <= 0 && this.Trigger())
        {
            
            skillArea.SetActive(true);
            if (activeSkill == false)
            {

                useTimer += Time.deltaTime;
                useTimerBarInImg.fillAmount = useTimer / useCooldown;
                // Area alpha follows charge progress plus 0.01, capped at 0.7: with useCooldown 1
                // and useTimer 0.5 it is 0.51, and from about 0.69 onward it stays at 0.7.
                areaSprite.color = new Color(areaSprite.color.r, areaSprite.color.g, areaSprite.color.b, useTimer / useCooldown + 0.01f > 0.7f ? 0.7f : useTimer / useCooldown + 0.01f);
                if (useCooldown < 0.1f)
                {
                    areaSprite.color = new Color(0, 0, 0, 0);
                }
                useTimerBar.SetActive(true);
                // When the charge completes, useTimer resets and the next call enters the confirm
                // stage.
                if (useTimer >= useCooldown)
                {
                    useTimer = 0f;
                    activeSkill = true;
                }
            }
            else if (activeSkill == true)
            {
                // The confirm stage waits here, call after call, until the cursor is inside the
                // skill area.
                if (skillArea_.activeSkill == false) 
                    return;
                activeSkill = false;
                useTimerBar.SetActive(false);
                skillArea.SetActive(false);
                // Casting starts the reuse cooldown, spends the mana and spawns the skill's
                // prefab.
                timer = cooldown;
                ManaManager.instance.UseMana(manaCost);
                if (obj == null)
                    Debug.Log("obj is null");
                Instantiate(obj);
                SoundManager.instance.PlaySkillSound(skillName);
            }
        }
        else
        {
            useTimer = 0f;
            activeSkill = false;
            if(useTimerBar != null)
            useTimerBar.SetActive(false);
            if(skillArea != null)
            skillArea.SetActive(false);
        }
    }
    protected void CoolDown()
    {
        if (timer > 0)
        {
            timer -= Time.deltaTime;
        }
    }
}
