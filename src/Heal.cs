/*
 * Configures the Buff skill for slot "3" on Alpha3, with a 60-second cooldown, 50 mana cost and a
 * 100x100 area. Its Trigger restores 20 health whenever the key is held, then reports true.
 */
using UnityEngine;

public class Heal : SkillParent
{
    #region 스킬 설정값
    protected override void SetSkillPlace()
    {
        skillPlace = "3";
        key = KeyCode.Alpha3;
    }
    protected override void SetCooltime()
    {
        cooldown = 60f;
    }
    protected override void SetManaCost()
    {
        manaCost = 50;
    }
    protected override void SetSkillName()
    {
        skillName = "Buff";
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
        if (Input.GetKey(KeyCode.Alpha3))
        {
            // Health is added here whenever Trigger is called with the key held, regardless of
            // what the caller does with the returned true.
            HpManager.instance.HpPlus(20);
            return true;
        }
        return false;
    }

    protected override void setUseCooldown()
    {
        useCooldown = 0.01f;
    }

    protected override void setSkillArea()
    {
        skillArea.gameObject.transform.localScale = new Vector3(100, 100, 1);
    }
}
