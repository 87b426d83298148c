using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Confirmation dialog that unequips one skill; skill and img must be set before OnClick runs.
/// </summary>
public class SkillDeleteDialog : MonoBehaviour
{
    public static SkillDeleteDialog instance;

    public SkillParent skill;               // 다이얼로그에 표기할 스킬 설명
    public GameObject img;                  // 없앨 이펙트(Icon)
    public Text text;                       // 다이얼로그 설명 표기용
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {

    }
    void Update()
    {

    }
    public void OnClick()                   // 스킬 이펙트 패널내의 버튼 이벤트
    {
        text.text = "해당 키에 등록된 스킬이 없습니다!";         // 초기화
        SoundManager.instance.PlayClickSound();
        Destroy(skill.insideImage);
        Destroy(skill.useTimerBar);          // 스킬 이벤트 객체 생성해서 붙여주니까 그에 대한 종속관계의 객체도 같이 없애야함
        // Loop keeps going after RemoveAt, so the entry after a match is skipped; one entry per
        // skill means only one match.
        for (int i = 0; i < SkillManager.instance.skillList.Count; i++)          // 리무브 아틸레이터
        {
            if (SkillManager.instance.skillList[i] == skill)
            {
                SkillManager.instance.skillList.RemoveAt(i);
            }
        }
        Destroy(skill);
        Destroy(img);
        // Refresh the slot fields so the panel sees the remaining skills.
        SkillManage.instance.FindSkills();
        gameObject.SetActive(false);
    }
}
