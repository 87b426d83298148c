/*
 * A skill on the 1 key: Awake runs the inherited Build, the overrides set a 5 s cooldown, 20 mana,
 * a 3 by 3 area and a 0.3 s use cooldown, and Update calls UseSkill and then CoolDown each frame.
 */
using UnityEngine;

public class Attack_Explosion : SkillParent
{
    void Awake()
    {
        Build();
    }
    protected override void SetCooltime()
    {
        this.cooldown = 5f;
    }

    protected override void SetManaCost()
    {
        this.manaCost = 20;
    }

    protected override void setSkillArea()
    {
        this.skillArea.gameObject.transform.localScale = new Vector3(3.0f, 3.0f, 1f);
    }

    protected override void SetSkillName()
    {
        this.skillName = "Explosion";
    }

    protected override void SetSkillPlace()
    {
        this.skillPlace = "1";
        this.key = KeyCode.Alpha1;
    }

    protected override void setUseCooldown()
    {
        this.useCooldown = 0.3f;
    }

    protected override bool Trigger()
    {
        // GetKey is true on every frame the key is held, not only the frame it goes down, so
        // holding it keeps reporting a trigger.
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
