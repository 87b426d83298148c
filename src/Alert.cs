/*
 * Singleton alert box. Awake registers the instance, fills the message table and hides the panel.
 * ShowMsg displays a message for three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Alert : MonoBehaviour
{
    public static Alert instance;
    public enum AlertType
    {
        getSkillOverlap = 0, 
        useSkill_LowMana,
        statPointIsMax
    }

    /// <summary>
    /// Awake adds a message for each of the three AlertType values, so lookups in Show_msg find a
    /// key.
    /// </summary>
    private Dictionary<AlertType, string> msg = new Dictionary<AlertType, string>();

    public GameObject alertObj;
    public Text alertText;

    IEnumerator coroutine;

    private void Awake()
    {
        alertText.text = "NULL";
        instance = this;

        msg.Add(AlertType.getSkillOverlap, "같은 단축키에 등록된 스킬이 있거나 중복된 스킬입니다.");
        msg.Add(AlertType.useSkill_LowMana, "마나가 부족합니다!");
        msg.Add(AlertType.statPointIsMax, "하나의 스텟 포인트는 5까지 찍을 수 있습니다.");


        alertObj.SetActive(false);
    }

    public void ShowMsg(AlertType type)
    {
        // Stops the earlier timer so that a new message gets its full three seconds instead of
        // being hidden early.
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
        }
        coroutine = Show_msg(type);
        StartCoroutine(coroutine);
    }

    public void OnClickButton()
    {
        Debug.Log("!");
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
        }
        // The manual close also stops the timer, so a later hide cannot act on a newer message.
        alertObj.SetActive(false);
    }
    

    IEnumerator Show_msg(AlertType type)
    {
        alertText.text = msg[type];
        alertObj.SetActive(true);
        yield return new WaitForSeconds(3.0f);
        alertObj.SetActive(false);
    }
}
