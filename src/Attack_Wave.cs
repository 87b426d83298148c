/*
 * Configures the Wave skill on the left mouse button, slot "LClick", with a 0.5-second cooldown, 3
 * mana cost and a 100x100 area. Awake calls the base Build as soon as the component is added.
 */
using UnityEngine;

public class Attack_Wave : SkillParent
{
    #region 스킬 설정값
    protected override void SetSkillPlace()
    {
        skillPlace = "LClick";
        // Mouse0 is none of Alpha1 to Alpha3, so SkillManage.FindSkills files this skill under
        // click.
        key = KeyCode.Mouse0;
    }
    protected override void SetCooltime()
    {
        cooldown = 0.5f;
    }
    protected override void SetManaCost()
    {
        manaCost = 3;
    }
    protected override void SetSkillName()
    {
        skillName = "Wave";
    }
    #endregion
    private void Awake()
    {
        Build();
    }
    void Update()
    {
        UseSkill();
        CoolDown();
    }
    protected override bool Trigger()
    {
        if (Input.GetMouseButton(0))
        {
            return true;
        }
        return false;
    }

    protected override void setUseCooldown()
    {
        useCooldown = 0.0001f;
    }

    protected override void setSkillArea()
    {
        skillArea.gameObject.transform.localScale = new Vector3(100, 100, 1);
    }
}
