/*
 * A skill on the 1 key: Awake runs the inherited Build, the overrides set a 3 s cooldown, 8 mana,
 * a 100 by 100 area and a 0.3 s use cooldown, and Update calls UseSkill and then CoolDown each
 * frame.
 */
using UnityEngine;

public class Attack_Needle : SkillParent
{
    void Awake()
    {
        Build();
    }
    protected override void SetCooltime()
    {
        this.cooldown = 3f;
    }

    protected override void SetManaCost()
    {
        this.manaCost = 8;
    }

    protected override void setSkillArea()
    {
        this.skillArea.gameObject.transform.localScale = new Vector3(100f, 100f, 1f);
    }

    protected override void SetSkillName()
    {
        this.skillName = "Needle";
    }

    protected override void SetSkillPlace()
    {
        this.skillPlace = "1";
        // Trigger polls whichever key is stored here, so changing the slot means changing this key
        // too.
        this.key = KeyCode.Alpha1;
    }

    protected override void setUseCooldown()
    {
        this.useCooldown = 0.3f;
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
