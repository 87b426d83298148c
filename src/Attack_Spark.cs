/*
 * Configures the Spark skill for slot "2" on the Alpha2 key, with a 3-second cooldown, 15 mana
 * cost and a 5x5 area. Update hands each frame to the base-class UseSkill and CoolDown, which rely
 * on these overrides.
 */
using UnityEngine;

public class Attack_Spark : SkillParent
{
    #region 스킬 설정값
    protected override void SetSkillPlace()
    {
        skillPlace = "2";
    }
    protected override void SetCooltime()
    {
        cooldown = 3f;
    }
    protected override void SetManaCost()
    {
        manaCost = 15;
    }
    protected override void SetSkillName()
    {
        skillName = "Spark";
    }
    #endregion
    private void Start()
    {
        skillPlace = "2";
        // Trigger polls this key, and SkillManage.FindSkills uses it to file Spark under key2.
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
