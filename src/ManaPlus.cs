using UnityEngine;

/// <summary>
/// Slot 3 mana regen: for 20 seconds after a cast, restores 5 mana per second on top of normal
/// regen, about 100 in total.
/// </summary>
public class ManaPlus : SkillParent
{
    #region 스킬 설정값
    protected override void SetSkillPlace()
    {
        skillPlace = "3";
        key = KeyCode.Alpha3;
    }
    protected override void SetCooltime()
    {
        cooldown = 30f;
    }
    protected override void SetManaCost()
    {
        manaCost = 50;
    }
    protected override void SetSkillName()
    {
        skillName = "ManaRecover";
    }
    #endregion

    float duration = 20f;       // 추가 회복되는 지속시간
    bool IsActiveSkill;         // isActive의 경우 pull을 쓰면 게임시작때 얘를 켜주는데 게임능력 조회 사용시 멈춰지는 스킬때문에 문제가 생김
                                // 그래서 스킬의 활성화 여부를 Isactive(skill도구 상태)가 아닌 IsActiveSkill(스킬효과 상태)로 따로 해주어 갖고있음 그에따른 수정된 코드들
    float timer_;
    private void Awake()
    {
        Build();
    }

    void Update()
    {
        UseSkill();
        CoolDown();
        if (IsActiveSkill)
        {
            Debug.Log("ManaUp");
            // Scaled by frame time so the gain is per second regardless of frame rate.
            ManaManager.instance.GetMana(Time.deltaTime * 5f);       // 초당 5씩 마나 회복
            timer_ += Time.deltaTime;
            // Timer resets to 0 on expiry; a new cast while active keeps the old timer and does
            // not extend the duration.
            if (timer_ >= duration)
            {
                timer_ = 0;
                IsActiveSkill = false;          // 일정 지속 시간이 지나면 이펙트 비활성화
            }
        }
    }
    protected override bool Trigger()
    {
        if (Input.GetKey(KeyCode.Alpha3))
        {
            // Flag is raised whenever Trigger sees the key, before the parent has checked mana or
            // cooldown.
            IsActiveSkill = true;
            return true;
        }
        return false;
    }

    protected override void setUseCooldown()
    {
        useCooldown = 0.01f;
    }

    protected override void setSkillArea()
    {
        skillArea.gameObject.transform.localScale = new Vector3(100, 100, 1);
    }
}
