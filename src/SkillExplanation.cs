/*
 * Shows a description dialog for a skill pickup while it overlaps this trigger. OnTriggerStay2D
 * stores the overlapping GetSkill and moves the dialog beside it. It then fills the text from
 * skillName, adding the damage value for damaging skills. OnTriggerExit2D clears the stored
 * reference, and Update hides the dialog while no reference is stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillExplanation : MonoBehaviour
{
    Vector2 mouse;
    public GameObject dialogObj;
    public Text text;
    GetSkill p;


    void Update()
    {
        // The dialog is hidden on any frame without a stored pickup, and OnTriggerStay2D shows it
        // again while a pickup still overlaps.
        if(p == null)
        {
            dialogObj.SetActive(false);
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        // p is overwritten on every stay call, so a collider without GetSkill sets it to null and
        // the next Update hides the dialog.
        p = collision.transform.GetComponent<GetSkill>();
        if (collision.transform.GetComponent<GetSkill>() != null)
        {
            dialogObj.SetActive(true);
            // The offset of (-2.5, 2.5) places the dialog up and to the left of the pickup in
            // world units.
            dialogObj.transform.position = p.transform.position + new Vector3(-2.5f, 2.5f);
            // A skillName matching no case leaves the previous text as it was.
            switch (p.skillName)
            {
                case "Fireball":
                    text.text = "커서 위치로 작은 파이어볼을 발사합니다.\n데미지:"+FireBall.damage+"\n스킬 위치:좌클릭";
                    break;
                case "Thunder":
                    text.text = "커서 위치에 번개 기둥을 소환합니다.\n데미지:" + Thunder.damage + "\n스킬 위치:키패드1";
                    break;
                case "Spark":
                    text.text = "커서 위치에 작은 스파크를 일으킵니다.\n데미지:" +Spark.damage +"\n스킬 위치:키패드2";
                    break;
                case "Meteor":
                    text.text = "커서 위치에 낙하하는 메테오를 소환합니다.\n데미지:" +Meteor.damage+"\n스킬 위치:키패드2";
                    break;
                case "Buff":
                    text.text = "마나를 소비하여 회복합니다.\n스킬 위치:키패드 3";
                    break;
                case "FireCircle":
                    text.text = "플레이어 주위에 두 개의 화염구를 만들어 냅니다.\n데미지:" +FireCircle.damage+"\n스킬 위치:키패드3";
                    break;
                case "ManaRecover":
                    text.text = "마나를 소비하여 일정 시간 동안 마나 회복률을 올려줍니다.\n스킬 위치:키패드3";
                    break;
                case "Wave":
                    text.text = "음파를 발사합니다. 각 음파에 맞은 적은 피해를 입습니다.\n데미지:"+Wave.damage +"\n스킬 위치:좌클릭";
                    break;
                case "Needle":
                    text.text = "플레이어를 중심으로 가시들을 발사합니다.\n데미지:"+Needle.damage+"\n스킬 위치:키패드1";
                    break;
                case "WarCry":
                    text.text = "슬라임이 몬스터의 포효를 모방해 데미지를 줍니다.\n데미지:"+WarCry.damage+"\n스킬 위치:키패드2";
                    break;
                case "Explosion":
                    text.text = "마법진 내에 존재하는 적들에게 시간이 지나 폭발 마법으로 데미지를 줍니다.\n데미지:"+Explosion_Player.damage+"\n스킬 위치:키패드1";
                    break;


            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {        
        // Any exiting collider clears p, even while another pickup stays inside, and the next stay
        // call stores it again.
        p = null;
        Debug.Log("Exit");
    }
}
