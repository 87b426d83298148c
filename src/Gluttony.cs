using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Passive bite on Q: makes the player invincible for the animation length, hits one touching enemy
/// once, then waits a 3 second cooldown.
/// </summary>
public class Gluttony : MonoBehaviour
{
    float cooldown = 3f;
    float playTime = 0.32f;     // 애니메이션의 길이!
    /// <summary>
    /// Unused by the shown code; the hit window instead opens at a hard-coded 0.2 seconds of play
    /// time.
    /// </summary>
    float gluttonyTiming = 0.16f;
    float cooldownTimer;
    float playTimer;

    bool ready = true;
    public Animator ani;
    public Image cooldownBar;
    public bool isPlaying;
    public bool attacked;
    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Q) && ready)
        {
            HpManager.instance.stat = HpManager.status.invincible;              // 플레이어의 근성 쓰는 동안의 상태패턴을 무적으로 바꿈
            ready = false;
            attacked = false;
            isPlaying = true;
            transform.localScale = new Vector3(transform.localScale.x * 4, transform.localScale.y * 4, transform.localScale.z);
            ani.Rebind();
            ani.SetTrigger("gluttony");
        }
        if (isPlaying)
        {
            playTimer += Time.deltaTime;
            // After 0.32 seconds the invincible state is returned to idle.
            if (playTimer >= playTime)
            {
                playTimer = 0;
                isPlaying = false;
                transform.localScale = new Vector3(transform.localScale.x / 4, transform.localScale.y / 4, transform.localScale.z);
                HpManager.instance.stat = HpManager.status.idle;
                
            }
        }
        if (!ready)
        {
            cooldownTimer += Time.deltaTime;
            if (cooldownTimer >= cooldown)
            {
                cooldownTimer = 0;
                ready = true;
            }
        }
        if (!ready)
        {
            // Bar fills from 0 to 1 across the cooldown, e.g. 1.5 s of 3 s gives 0.5, and stays
            // full while ready.
            cooldownBar.fillAmount = cooldownTimer / cooldown;
        }
        else
        {
            cooldownBar.fillAmount = 1;
        }

    }
    private void OnTriggerStay2D(Collider2D collision)      // 근성 사용 중 닿은 적을 한 번 공격함
    {
        // Only the first enemy touched after 0.2 s of play is hit; attacked blocks all others
        // until the next use.
        if (collision.transform.GetComponent<Enemy>() && isPlaying && !attacked && playTimer >= 0.2f)
        {
            attacked = true;
            Enemy a = collision.transform.GetComponent<Enemy>();
            // Enemies at half health or more take only 3 damage; below half they are killed
            // outright.
            if(a.curHp >= a.maxHp * 0.5f)           // 타겟의 체력이 일정 비율 이상일 경우 약한 데미지만 주는 공격
            {
                a.GetDamage(3f);
                return;
            }
            SoundManager.instance.PlaySkillSound("Gluttony");
            if (a.type == Enemy.EnemyType.physical)
            {
                // Physical enemies heal the player by their remaining health, cast to int; magical
                // ones restore a third of missing mana, e.g. max 100 and cur 40 gives 20.
                HpManager.instance.HpPlus((int)a.curHp);
            }
            else
            {
                ManaManager.instance.GetMana((ManaManager.instance.maxMana - ManaManager.instance.curMana) / 3f);
            }
            a.GetDamage(a.maxHp);
        }
    }
}
