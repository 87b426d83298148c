/*
 * Holds unspent stat points and three stats, and a stat can no longer be raised once it reaches
 * 50. Each Increase method plays a click and refuses when no points are left, then raises the
 * stat, updates its text and spends points through addStatPoint. Agility and health push their
 * gains straight into Player, while spell is read by ManaManager and SetDamage.
 */
using UnityEngine.UI;
using UnityEngine;

public class StatusManager : MonoBehaviour
{
    public static StatusManager instance;

    public Text popupStatPoint;

    public int statPoint = 0;
    public Text statText;

    public int agility = 1;
    public Text agilityPoint;

    public int spell = 1;
    public Text spellPoint;

    public int health = 1;
    public Text healthPoint;

    public void addStatPoint(int val)
    {
        statPoint += val;
        statText.text = "Stat Point:" + statPoint;
        popupStatPoint.text = "남은 스텟포인트: " + statPoint;
    }

    /****** Agility ******/
    /*
    movePower = 5 + agility * 0.2
    jumpPower = 15 + agility * 0.5
    upward 1
    */

    /****** Spell ******/
    /*
    damageMul [i]
    ManaRecoverRate = 3 + Spell * 0.5
    maxMana = 100
    upward 1
    */
    float[] spellMultipleRate;
    public float SetDamage(float damage)
    {
        // The index is twice spell, capped at 49: spell 3 gives index 6 and a 1.6 multiplier, so
        // 10 damage becomes 16, and spell 25 or more uses index 49.
        int cnt = this.spell + this.spell;

        if (cnt >= 50)
        { cnt = 49; }

        damage *= spellMultipleRate[cnt];
        return damage;
    }
    /****** Health ******/
    /*
    maxHp = 100 + health * 10
    upward 10
    */

    void Awake()
    {
        instance = this;
        spellMultipleRate = new float[50];

        // Index 0 holds 1.0 and each later step adds 0.1, so index 49 holds about 5.9.
        int index = 0;
        spellMultipleRate[index++] = 1f;
        spellMultipleRate[index++] = 1.1f;
        spellMultipleRate[index++] = 1.2f;
        spellMultipleRate[index++] = 1.3f;
        spellMultipleRate[index++] = 1.4f;

        for (; index < 50; index++)
        {
            spellMultipleRate[index] = spellMultipleRate[index - 1] + 0.1f;
        }
    }
    /***************************************/

    public void IncreaseAgility(int val)
    {
        // The click plays before the checks, so refused clicks still make a sound; Player gains a
        // fixed 0.2 move and 0.5 jump per call, whatever val is.
        SoundManager.instance.PlayClickSound();
        if (statPoint <= 0)
        {
            return;
        }
        if (agility >= 50)
        {
            Alert.instance.ShowMsg(Alert.AlertType.statPointIsMax);
            return;
        }
        agility += val;
        agilityPoint.text = "" + agility;
        addStatPoint(-val);
        Player.instance.movePower += 0.2f;
        Player.instance.jumpPower += 0.5f;
    }
    public void IncreaseSpell(int val)
    {
        SoundManager.instance.PlayClickSound();
        if (statPoint <= 0)
        {
            return;
        }
        if (spell >= 50)
        {
            Alert.instance.ShowMsg(Alert.AlertType.statPointIsMax);
            return;
        }
        spell += val;
        spellPoint.text = "" + spell;
        addStatPoint(-val);
    }
    public void IncreaseHealth(int val)
    {
        SoundManager.instance.PlayClickSound();
        if (statPoint <= 0)
        {
            return;
        }
        if (health >= 50)
        {
            Alert.instance.ShowMsg(Alert.AlertType.statPointIsMax);
            return;
        }
        health += val;
        healthPoint.text = "" + health;
        addStatPoint(-val);
        Player.instance.maxHp += 10;
        // Raising curHp along with maxHp keeps the amount of missing health the same.
        Player.instance.curHp += 10;
        HpManager.instance.AdjustHpBar();
    }
}
