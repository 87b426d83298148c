/*
 * A skill on the left mouse button with a 0.5 s cooldown, 3 mana, a 50 by 50 area and a 0.0001 s
 * use cooldown; Awake runs Build, and Update calls UseSkill and then CoolDown each frame.
 */
using UnityEngine;

public class Attack_Fireball : SkillParent
{
    protected override void SetSkillPlace()
    {
        this.skillPlace = "LClick";
        this.key = KeyCode.Mouse0;
    }
    protected override void SetCooltime()
    {
        this.cooldown = 0.5f;
    }

    protected override void SetManaCost()
    {
        this.manaCost = 3;
    }

    protected override void SetSkillName()
    {
        this.skillName = "Fireball";
    }
    void Awake()
    {
        Build();
    }

    void Update()
    {
        this.UseSkill();
        this.CoolDown();
    }

    protected override bool Trigger()
    {
        // Reads mouse button 0 directly rather than the key field, which names the same button,
        // and stays true for as long as the button is held.
        if (Input.GetMouseButton(0))
            return true;
        else
            return false;
    }

    protected override void setUseCooldown()
    {
        this.useCooldown = 0.0001f;
    }

    protected override void setSkillArea()
    {
        this.skillArea.gameObject.transform.localScale = new Vector3(50f, 50f, 1f);
    }
}
