/*
 * Records whether the object named cursor is inside this skill's area, which SkillParent checks
 * before casting, and destroys itself once its skill points to a different area.
 */
using UnityEngine;

public class SkillArea : MonoBehaviour
{
    public SkillParent skill;

    public bool activeSkill;

    private void Update()
    {
        if(skill.skillArea_ != this)
        {
            Destroy(gameObject);
        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.name == "cursor")
        {
            activeSkill = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.name == "cursor")
        {
            activeSkill = false;
        }
    }
}
