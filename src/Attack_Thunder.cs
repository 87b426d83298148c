/*
 * Configures the Thunder skill for slot "1", with a 3-second cooldown, 10 mana cost and a 4x4
 * area. Update passes each frame to the base-class UseSkill and CoolDown, which call back into the
 * overrides here.
 */
using UnityEngine;

public class Attack_Thunder : SkillParent
{
    #region 스킬 설정값
    protected override void SetSkillPlace()
    {
        skillPlace = "1";
        key = KeyCode.Alpha1;
    }
    protected override void SetCooltime()
    {
        cooldown = 3f;
    }
    protected override void SetManaCost()
    {
        manaCost = 10;
    }
    protected override void SetSkillName()
    {
        skillName = "Thunder";
    }
    #endregion
    private void Start()
    {
        skillPlace = "1";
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
        // Reads Alpha1 directly rather than the key field, so holding the key returns true on
        // every frame it is down.
        if (Input.GetKey(KeyCode.Alpha1))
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
        skillArea.gameObject.transform.localScale = new Vector3(4, 4, 1);
    }
}
