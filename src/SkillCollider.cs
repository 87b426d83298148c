/*
 * When the player or an object named explain touches this trigger and E is pressed, the linked
 * GetSkill is tried; only on success are it, its object and this collider destroyed.
 */
using UnityEngine;

public class SkillCollider : MonoBehaviour
{
    public GetSkill skill;
    bool enter;
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player" || collision.name == "explain")
        {
            if (!enter && Input.GetKeyDown(KeyCode.E))
            {
                GameObject nGo = skill.gameObject;
                if(!skill.Get_Skill())
                {
                    return;
                }
                Destroy(skill);
                Destroy(nGo);
                Destroy(gameObject);
            }
        }
    }
}
