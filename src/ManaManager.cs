/*
 * Keeps the mana pool for skills: Start sets it to 100 of 100 with a base recovery of 3 per
 * second, and Update refills it while it is below max. UseMana and GetMana change it with
 * clamping, and each change refreshes the bar and the whole-number text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManaManager : MonoBehaviour
{
    public static ManaManager instance;
    public Image inside;
    public float curMana;
    public float maxMana;
    public float manaRecoverRate;

    public Text text;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        maxMana = 100;
        curMana = maxMana;
        manaRecoverRate = 3f;
        text.text = (int)curMana + " / " + (int)maxMana;
    }

    // Update is called once per frame
    void Update()
    {
        if (curMana < maxMana)
        {
            // With spell at 1 the rate is 3.5 per second; the last frame can push curMana slightly
            // past maxMana, since only UseMana and GetMana clamp it.
            curMana += Time.deltaTime * (this.manaRecoverRate + StatusManager.instance.spell * 0.5f);
            AdjustManaBar();
        }
    }

    public void AdjustManaBar()
    {
        inside.fillAmount = curMana / maxMana;
        text.text = (int)curMana + " / " + (int)maxMana;
    }

    public void UseMana(float val)
    {
        curMana -= val;
        if (curMana < 0)
        {
            curMana = 0;
        }
        AdjustManaBar();
    }

    public void GetMana(float val)
    {
        curMana += val;
        if (curMana > maxMana)
        {
            curMana = maxMana;
        }
        AdjustManaBar();
    }
}
