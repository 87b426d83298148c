/*
 * Configures the WarCry skill for slot "2" on Alpha2, with a 5-second cooldown, 20 mana cost and a
 * 5x5 area. Update hands each frame to the base-class UseSkill and CoolDown, which rely on these
 * overrides.
 */
using UnityEngine;

public class Attack_WarCry : SkillParent
{
    #region 스킬 설정값
    protected override void SetSkillPlace()
    {
        skillPlace = "2";
    }
    protected override void SetCooltime()
    {
        cooldown = 5f;
    }
    protected override void SetManaCost()
    {
        manaCost = 20;
    }
    protected override void SetSkillName()
    {
        skillName = "WarCry";
    }
    #endregion
    private void Start()
    {
        skillPlace = "2";
        // Trigger polls this key, and SkillManage.FindSkills sorts skills by it, so Alpha2 places
        // WarCry in the key2 slot.
        key = KeyCode.Alpha2;
        SetCooltime();
        SetSkillName();
        SetManaCost();

    }

    void Update()
    {
        UseSkill();
        CoolDown();
    }
    protected override bool Trigger()
    {
        if (Input.GetKey(key))
        {
            return true;
        }
        return false;
    }

    protected override void setUseCooldown()
    {
        useCooldown = 0.5f;
    }

    protected override void setSkillArea()
    {
        skillArea.gameObject.transform.localScale = new Vector3(5, 5, 1);
    }
}
