using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives one slot's cooldown ring and icon fade from the bound skill's timer; it does nothing
/// until SetImage has run.
/// </summary>
public class Skill_CoolDown : MonoBehaviour
{
    public SkillParent skill;
    Image circle;                   // 쿨타임 바 이미지
    Image inside;
    public bool SettedImage = false;    // Skill_CoolDown이 Get_Skill보다 먼저 실행되는 경우 예외처리
    // Start is called before the first frame update
    void Start()
    {
    }
    public void SetImage()
    {
        SettedImage = true;
        circle = GetComponent<Image>();
        // Expects the icon as the first child of this object; SetImage fails if that child is
        // missing.
        inside = transform.GetChild(0).gameObject.GetComponent<Image>();
        inside.transform.localPosition = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {
        if (SettedImage)
        {
            CoolDownAlpha();
            CoolDownCircle();
        }
    }
    void CoolDownCircle()
    {
        // Ring shrinks as timer grows, e.g. timer 1 of cooldown 3 leaves it two thirds full.
        circle.fillAmount = 1 - (skill.timer / skill.cooldown);
    }
    void CoolDownAlpha()                                                // 아직 스킬을 사용 않한 시간(스킬 쿨타임 동안 흐리게) 시각화
    {
        // Alpha is fill plus 0.2, so even an empty ring stays faintly visible.
        circle.color = new Color(circle.color.r, circle.color.g, circle.color.b, circle.fillAmount + 0.2f);           // 쿨타임 바 색상
        inside.color = new Color(inside.color.r, inside.color.g, inside.color.b, circle.fillAmount + 0.2f);            // 쿨타임 투명도 세팅
    }
}
