/*
 * Grants a skill from a world pickup to the player. When the player stays in contact and presses
 * E, Get_Skill picks the SkillParent subclass by skillName (taken from obj's name), adds it to the
 * player and runs its Build. It refuses if the player already has that component or another owned
 * skill occupies the same slot. On success it plays a sound, builds the cooldown icon and
 * skill-manager button image through SetSkillBar, registers the skill in SkillManager.skillList,
 * and parks the pickup, inactive, under the object named Trash.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetSkill : MonoBehaviour
{
    /// <summary>
    /// Cleared after a successful pickup; Get_Skill returns false while it is false, so a second
    /// grant from the same pickup is refused.
    /// </summary>
    bool active = true;

    public GameObject obj;              // 스킬 생성시 붙일 스킬 영역.
    public string skillName;            // 스킬 이름
    public GameObject skillBar;          // 하단에 스킬 보여주는 바
    public GameObject inside;

    void Start()
    {
        // The skill is chosen by the name of obj, so that name must match one of the cases in
        // Get_Skill, e.g. "Spark"; anything else only logs and returns false.
        skillName = obj.name;
    }
    private void OnCollisionStay2D(Collision2D collision)
    {
        // Checked on every step of contact, so E works while standing at the pickup; a refused
        // pickup stays.
        if(collision.transform.GetComponent<Player>() != null && active && Input.GetKeyDown(KeyCode.E) && Get_Skill())
        {
            active = false;
            gameObject.SetActive(false);                // 디스트로이로 없애버리면 체크에서 에러 남
        }
    }
    /// <summary>
    /// Reports whether the player already carries a component of type T, showing the overlap alert
    /// when it does, so the same skill cannot be added twice.
    /// </summary>
    bool checkOverlapCompoent<T>()
    {
        if(Player.instance.GetComponent<T>() != null)
        {
            Alert.instance.ShowMsg(Alert.AlertType.getSkillOverlap);
            return true;
        }
        return false;
    }
    public bool Get_Skill()
    {
        if (!active)
        {
            return active;
        }

        // Each case below first refuses a duplicate of the same type, then adds the component and
        // hands it the skill area obj; the label Buff maps to Heal and ManaRecover to ManaPlus.
        SkillParent skill = null;
        switch (skillName)                          // 이름으로 스킬 구분
        {
            case "FireCircle":
                if (checkOverlapCompoent<Attack_FireCircle>())
                {
                    return false;
                }
                Player.instance.gameObject.AddComponent<Attack_FireCircle>();
                skill = Player.instance.gameObject.GetComponent<Attack_FireCircle>();
                skill.obj = obj;
                break;
            case "Fireball":
                if (checkOverlapCompoent<Attack_Fireball>())
                {
                    return false;
                }
                Player.instance.gameObject.AddComponent<Attack_Fireball>();
                skill = Player.instance.gameObject.GetComponent<Attack_Fireball>();
                skill.obj = obj;
                break;
            case "Thunder":
                if (checkOverlapCompoent<Attack_Thunder>())
                {
                    return false;
                }
                Player.instance.gameObject.AddComponent<Attack_Thunder>();
                skill = Player.instance.gameObject.GetComponent<Attack_Thunder>();
                skill.obj = obj;
                break;
            case "Meteor":
                if (checkOverlapCompoent<Attack_Meteor>())
                {
                    return false;
                }
                Player.instance.gameObject.AddComponent<Attack_Meteor>();
                skill = Player.instance.gameObject.GetComponent<Attack_Meteor>();
                skill.obj = obj;
                break;
            case "Spark":
                if(checkOverlapCompoent<Attack_Spark>())
                {
                    return false;
                }
                Player.instance.gameObject.AddComponent<Attack_Spark>();
                skill = Player.instance.gameObject.GetComponent<Attack_Spark>();
                skill.obj = obj;
                break;
            case "Buff":
                if (checkOverlapCompoent<Heal>())
                {
                    return false;
                }
                Player.instance.gameObject.AddComponent<Heal>();
                skill = Player.instance.gameObject.GetComponent<Heal>();
                skill.obj = obj;
                break;
            case "ManaRecover":
                if (checkOverlapCompoent<ManaPlus>())
                {
                    return false;
                }
                Player.instance.gameObject.AddComponent<ManaPlus>();
                skill = Player.instance.gameObject.GetComponent<ManaPlus>();
                skill.obj = obj;
                break;
            case "Needle":
                if (checkOverlapCompoent<Attack_Needle>())
                {
                    return false;
                }
                Player.instance.gameObject.AddComponent<Attack_Needle>();
                skill = Player.instance.gameObject.GetComponent<Attack_Needle>();
                skill.obj = obj;
                break;
            case "Wave":
                if (checkOverlapCompoent<Attack_Wave>())
                {
                    return false;
                }
                Player.instance.gameObject.AddComponent<Attack_Wave>();
                skill = Player.instance.gameObject.GetComponent<Attack_Wave>();
                skill.obj = obj;
                break;
            case "WarCry":
                if (checkOverlapCompoent<Attack_WarCry>())
                {
                    return false;
                }
                Player.instance.gameObject.AddComponent<Attack_WarCry>();
                skill = Player.instance.gameObject.GetComponent<Attack_WarCry>();
                skill.obj = obj;
                break;
            case "Explosion":
                if (checkOverlapCompoent<Attack_Explosion>())
                {
                    return false;
                }
                Player.instance.gameObject.AddComponent<Attack_Explosion>();
                skill = Player.instance.gameObject.GetComponent<Attack_Explosion>();
                skill.obj = obj;
                break;

            default:
                Debug.Log("Error!: skillName Get Skill : " + skillName);
                return false;
        }
        // Build runs here, before the slot check reads skillPlace; the new component's own Start
        // has not run yet at this point, so values set only there are not yet in place.
        skill.Build();
        // A refused skill is taken off the player again along with its use-timer bar, so nothing
        // is left behind from the attempt.
        if (CheckOverlapSkill(skill))       // 같은 위치에 이미 습득한 스킬이 있을경우 넘어감
        {
            Destroy(skill.useTimerBar);          // 스킬 이벤트 객체 생성해서 붙여주니까 그에 대한 종속관계의 객체도 같이 없애야함
            Destroy(skill);
            return false;
        }
        // The skill object is activated only once every check passed, so a refusal leaves it off.
        obj.SetActive(true);                        // 스킬을 추가할떄 오브젝트도 캐릭터 밑에 붙이고 활성화 시킴
        SoundManager.instance.PlayObjSound("getItem");
        SetSkillBar(skill);                     // 하단에 스킬 도구바 생성 함수
        // Registering here makes the skill visible to later CheckOverlapSkill calls, which block
        // any other skill in the same slot.
        SkillManager.instance.skillList.Add(skill);
        // Find looks up Trash by name on each call, so the scene needs an object named Trash or
        // this line throws.
        gameObject.transform.SetParent(GameObject.Find("Trash").transform);
        gameObject.SetActive(false);            // 활성화는 그대로인데 스킬 은닉 상태가 풀리지 않는 현상을 막기 위해 일단 갖고 있는  gameObject 사용
        return true;
    }
    /// <summary>
    /// Creates two copies of inside: one at scale 1 under the matching cooldown bar, stored as the
    /// skill's insideImage, and one at scale 100 under the skill-manager button for the slot,
    /// stored as that button's img.
    /// </summary>
    void SetSkillBar(SkillParent skill)
    {
        GameObject nGo = Instantiate(inside);                       
        nGo.transform.localScale = new Vector3(1, 1, 1);            // 생성시 크기 지정 예외처리, inside 생성
        skill.insideImage = nGo;

        GameObject nGo2 = Instantiate(inside);
        nGo2.transform.localScale = new Vector3(100, 100, 1);     // inside2 생성

        if(skill.skillPlace != "LClick")
        {
            // Numeric slots index coolDownBars directly, so "2" uses coolDownBars[2], while LClick
            // uses index 0 below; a non-numeric skillPlace other than LClick makes int.Parse
            // throw.
            int intSkillPlace = int.Parse(skill.skillPlace);
            nGo.transform.SetParent(SkillManager.instance.coolDownBars[intSkillPlace].transform);       // 객체값을 부모로 지정
            SkillManager.instance.coolDownBars[intSkillPlace].GetComponent<Skill_CoolDown>().skill = skill;     // 도구 스킬 이펙트 판넬에 이벤트를 스킬을 할당
            SkillManager.instance.coolDownBars[intSkillPlace].GetComponent<Skill_CoolDown>().SetImage();            // 스킬 이펙트에 이미지 매칭
            // Only slots 1 to 3 get a manager-button image; any other number leaves nGo2
            // unparented.
            switch(intSkillPlace)                                                                   // 생성하고자 하는 도구바에 따라
            {
                case 1:                                                                             // nGo2를 도구바의 자식으로 부착
                    nGo2.transform.SetParent(SkillManage.instance.key1Btn.transform);               // 스킬관리창 이펙트를 부착할 버튼 이벤트 선 연결
                    SkillManage.instance.key1Btn.img = nGo2;
                    break;
                case 2:
                    nGo2.transform.SetParent(SkillManage.instance.key2Btn.transform);
                    SkillManage.instance.key2Btn.img = nGo2;
                    break;
                case 3:
                    nGo2.transform.SetParent(SkillManage.instance.key3Btn.transform);
                    SkillManage.instance.key3Btn.img = nGo2;
                    break;
            }
        }
        else
        {
            nGo.transform.SetParent(SkillManager.instance.coolDownBars[0].transform);
            SkillManager.instance.coolDownBars[0].GetComponent<Skill_CoolDown>().skill = skill;
            SkillManager.instance.coolDownBars[0].GetComponent<Skill_CoolDown>().SetImage();
            nGo2.transform.SetParent(SkillManage.instance.clickBtn.transform);
            SkillManage.instance.clickBtn.img = nGo2;
        }

        // Reset after parenting so the image sits at the button's origin whichever branch ran.
        nGo2.transform.localPosition = Vector3.zero;                // 컴포넌트 판넬 상대위치 0으로 초기화
    }
    /// <summary>
    /// Returns true on the first registered skill sharing this skill's slot, e.g. a new WarCry
    /// ("2") when Spark ("2") is already held, and shows the overlap alert.
    /// </summary>
    bool CheckOverlapSkill(SkillParent skill)
    {
        for (int i = 0; i < SkillManager.instance.skillList.Count; i++)
        {  
            if (skill.skillPlace == SkillManager.instance.skillList[i].skillPlace)       // 같은 장소에 스킬을 습득하려는 경우를 제외함
            {
                Alert.instance.ShowMsg(Alert.AlertType.getSkillOverlap);
                return true;
            }
        }
        return false;
    }
}
