/*
 * Runs the skill-management panel, toggled by F1 and closed by Escape. FindSkills scans the
 * player's SkillParent components and files each into key1, key2, key3 or click by its key, and
 * SetSKillExplainText then writes a description for each slot. While the panel is open the cursor
 * is shown and SkillParent.canActiveSkill is false. The four SkillManageButton fields receive this
 * manager in Start and their images from GetSkill.SetSkillBar.
 */
using UnityEngine;

public class SkillManage : MonoBehaviour
{
    public GameObject panel;
    public static SkillManage instance;
    public SkillParent click;
    public SkillParent key1;
    GameObject key1_obj;
    public UnityEngine.UI.Text key1_text;
    public SkillParent key2;
    GameObject key2_obj;
    public UnityEngine.UI.Text key2_text;
    public SkillParent key3;
    GameObject key3_obj;
    public UnityEngine.UI.Text key3_text;

    GameObject click_obj;
    public UnityEngine.UI.Text click_text;

    public SkillManageButton key1Btn;
    public SkillManageButton key2Btn;
    public SkillManageButton key3Btn;
    public SkillManageButton clickBtn;

    /// <summary>
    /// True while the panel is open; F1 flips it and Escape forces it false.
    /// </summary>
    public bool isActive;
    private void Awake()
    {
        // Other scripts, such as GetSkill and SkillDeleteDialog, reach this manager through
        // instance, so it must be assigned before they use it.
        instance = this;
    }
    private void Start()
    {
        key1Btn.manager = this;
        key2Btn.manager = this;
        key3Btn.manager = this;
        clickBtn.manager = this;

        panel.SetActive(false);
        // This reads SkillDeleteDialog.instance, which that dialog assigns in its own Awake; Awake
        // on active objects runs before any Start, so it is set here if the dialog starts active.
        SkillDeleteDialog.instance.gameObject.SetActive(false);
    }
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.F1))                 // 스킬 관리자 판넬 활성 및 스킬 찾아서 할당함
        {
            SoundManager.instance.PlayClickSound();
            Debug.Log(isActive);
            // Slots are refreshed before the text is written, so a skill learned since the panel
            // was last opened is described.
            FindSkills();
            isActive = !isActive;
            Cursor.visible = isActive;
            if (isActive)
            {
                SetSKillExplainText();
            }
            // Opening sets this false and closing sets it true, so skill use stays blocked while
            // the panel shows.
            SkillParent.canActiveSkill = !isActive;              // 스킬 관리창 켜져있을때 스킬 사용 못하게 막음
            panel.SetActive(isActive);
            SkillDeleteDialog.instance.gameObject.SetActive(false);              // 스킬 패널 열면 이펙트 지울건지 판넬은 끄도록함
        }

        if (Input.GetKeyDown(KeyCode.Escape))           // 스킬 관리자 판넬 비활성
        {
            isActive = false;
            Cursor.visible = isActive;    // 텍스트가 화면을 가리기 때문에 q,w,e스킬의 설명이 보이지 않도록 cursor는 해제함
            SkillParent.canActiveSkill = true;
            panel.SetActive(isActive);
        }

        // Forces the cursor visible each frame while the panel is active, overriding anything else
        // that hid it.
        if (panel.activeSelf)               // 스킬 관리자 판넬이 활성화중일떄 계속 커서 비활성화를 막음!
        {
            Cursor.visible = true;              // 스킬 관리창 켜져있을때 마우스 새로 안켜지
        }
    }

    public void SetSKillExplainText()
    {
        // Each slot shows a description only for the skill names listed in its switch; a skill
        // under another name leaves the previous text, and an empty slot shows the no-skill
        // message.
        if(click != null)
        {
            switch (click.skillName)
            {
                case "Fireball":
                    click_text.text = "커서 위치로 작은 파이어볼을 발사합니다.\n" +
                        "데미지:" + FireBall.damage;
                    break;
                case "Wave":
                    click_text.text = "음파를 발사합니다. 각 음파에 맞은 적은 피해를 입습니다.\n" +
                        "데미지:" + Wave.damage;
                    break;
            }
        }
        else
        {
            click_text.text = "해당 키에 등록된 스킬이 없습니다!";
        }

        if (key1 != null)
        {
            switch (key1.skillName)
            {
                case "Needle":
                    key1_text.text = "플레이어를 중심으로 가시들을 발사합니다.\n" +
                        "데미지:" + Needle.damage;
                    break;
                case "Thunder":
                    key1_text.text = "커서 위치에 번개 기둥을 소환합니다.\n" +
                        "데미지:" + Thunder.damage;
                    break;
                case "Explosion":
                    key1_text.text = "마법진 내에 존재하는 적들에게 시간이 지나 폭발 마법으로 데미지를 줍니다.\n" +
                        "데미지:" + Explosion_Player.damage;
                    break;
            }
        }
        else
        {
            key1_text.text = "해당 키에 등록된 스킬이 없습니다!";
        }
        
        if (key2 != null)
        {
            switch (key2.skillName)
            {
                case "Spark":
                    key2_text.text = "커서 위치에 작은 스파크를 일으킵니다.\n" +
                        "데미지:" + Spark.damage;
                    break;
                case "Meteor":
                    key2_text.text = "커서 위치에 낙하하는 메테오를 소환합니다.\n" +
                        "데미지:" + Meteor.damage;
                    break;
                case "WarCry":
                    key2_text.text = "슬라임이 몬스터의 포효를 모방해 데미지를 줍니다.\n" +
                        "데미지:" + WarCry.damage;
                    break;
            }
        }
        else
        {
            key2_text.text = "해당 키에 등록된 스킬이 없습니다!";
        }

        if (key3 != null)
        {
            switch (key3.skillName)
            {
                case "FireCircle":
                    key3_text.text = "플레이어 주위에 두 개의 화염구를 만들어 냅니다.\n" +
                        "데미지:" + FireCircle.damage;
                    break;
                case "ManaRecover":
                    key3_text.text = "마나를 소비하여 일정 시간 동안 마나 회복률을 올려줍니다.";
                    break;
                case "Buff":
                    key3_text.text = "마나를 소비하여 회복합니다.";
                    break;
            }
        }
        else
        {
            key3_text.text = "해당 키에 등록된 스킬이 없습니다!";
        }
    }
    /// <summary>
    /// Any key other than Alpha1 to Alpha3 lands in click, and when two components share a key the
    /// later one in GetComponents order wins; slots are reassigned here but not reset.
    /// </summary>
    public void FindSkills()                            // 이벤트 넣어줌 res: update 문
    {
        SkillParent[] skills = Player.instance.GetComponents<SkillParent>();
        for (int i = 0; i < skills.Length; i++)
        {
            if(skills[i].key == KeyCode.Alpha1)
            {
                key1 = skills[i];
            }
            else if(skills[i].key == KeyCode.Alpha2)
            {
                key2 = skills[i];
            }
            else if(skills[i].key == KeyCode.Alpha3)
            {
                key3 = skills[i];
            }
            else
            {
                click = skills[i];
            }
        }
    }

    public void OnClick()                   // 창 꺼지는거 클릭 이벤트
    {
        Debug.Log("panel Disable");
        // Only the delete dialog is hidden; the panel itself stays open.
        SkillDeleteDialog.instance.gameObject.SetActive(false);
    }
}
