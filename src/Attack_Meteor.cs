/*
 * A skill on the 2 key with a 5 s cooldown, 20 mana, a 5 by 5 area and a 1 s use cooldown; it has
 * no Awake, and Start sets the slot, cooldown, name, mana cost and key itself before Update starts
 * calling UseSkill and CoolDown.
 */
using UnityEngine;

public class Attack_Meteor : SkillParent
{
    protected override void SetSkillPlace()
    {
        // This override leaves key unset; Start assigns KeyCode.Alpha2.
        this.skillPlace = "2";
    }
    protected override void SetCooltime()
    {
        this.cooldown = 5f;
    }
    protected override void SetManaCost()
    {
        this.manaCost = 20;
    }
    protected override void SetSkillName()
    {
        this.skillName = "Meteor";
    }
    void Start()
    {
        skillPlace = "2";
        SetCooltime();
        SetSkillName();
        SetManaCost();
        key = KeyCode.Alpha2;
    }

    void Update()
    {
        this.UseSkill();
        this.CoolDown();
    }

    protected override bool Trigger()
    {
        if (Input.GetKey(key))
            return true;
        else
            return false;
    }
    protected override void setUseCooldown()
    {
        this.useCooldown = 1f;
    }

    protected override void setSkillArea()
    {
        this.skillArea.gameObject.transform.localScale = new Vector3(5f, 5f, 1f);
    }
}
