/*
 * A skill on the 3 key: Awake runs the inherited Build, the overrides set a 35 s cooldown, 20
 * mana, a 50 by 50 area and a 0.5 s use cooldown, and Update calls UseSkill and then CoolDown each
 * frame.
 */
using UnityEngine;

public class Attack_FireCircle : SkillParent
{
    void Awake()
    {
        Build();
    }
    protected override void SetCooltime()
    {
        this.cooldown = 35f;
    }

    protected override void SetManaCost()
    {
        this.manaCost = 20;
    }

    protected override void setSkillArea()
    {
        // Only x and y are scaled; z stays 1 because the area is flat in 2D.
        this.skillArea.gameObject.transform.localScale = new Vector3(50f, 50f, 1f);
    }

    protected override void SetSkillName()
    {
        this.skillName = "FireCircle";
    }

    protected override void SetSkillPlace()
    {
        this.skillPlace = "3";
        this.key = KeyCode.Alpha3;
    }

    protected override void setUseCooldown()
    {
        this.useCooldown = 0.5f;
    }

    protected override bool Trigger()
    {
        if (Input.GetKey(key))
            return true;
        else
            return false;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    void Update()
    {
        this.UseSkill();
        this.CoolDown();
    }
}
