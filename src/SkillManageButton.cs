/*
 * Handles a click on one of four skill slot buttons by opening the skill delete dialog for the
 * skill bound to that slot. The button hands its image and text to the dialog, copies the slot's
 * skill from SkillManage into it, and then refreshes the skill list and the explanation text.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillManageButton : MonoBehaviour
{
    public enum key
    {
        key1,
        key2,
        key3,
        click
    };

    public SkillManage manager;
    public GameObject img;
    public Text text;
    public key myKey;

    public void OnClick()
    {
        Debug.Log(gameObject.name);
        SoundManager.instance.PlayClickSound();
        SkillDeleteDialog.instance.img = img;
        SkillDeleteDialog.instance.text = text;
        // The dialog is shown before the slot is checked and is hidden again if the slot is empty;
        // in that case img and text stay assigned, the dialog's skill is left as it was, and the
        // refresh calls are skipped.
        SkillDeleteDialog.instance.gameObject.SetActive(true);
        switch(myKey)
        {
            case key.key1:
                if (SkillManage.instance.key1 == null)
                {
                    SkillDeleteDialog.instance.gameObject.SetActive(false);
                    return;
                }
                SkillDeleteDialog.instance.skill = SkillManage.instance.key1; 
                break;
            case key.key2:
                if (SkillManage.instance.key2 == null)
                {
                    SkillDeleteDialog.instance.gameObject.SetActive(false);
                    return;
                }
                SkillDeleteDialog.instance.skill = SkillManage.instance.key2;
                break;
            case key.key3:
                if (SkillManage.instance.key3 == null)
                {
                    SkillDeleteDialog.instance.gameObject.SetActive(false);
                    return;
                }
                SkillDeleteDialog.instance.skill = SkillManage.instance.key3;
                break;
            case key.click:
                if (SkillManage.instance.click == null)
                {
                    SkillDeleteDialog.instance.gameObject.SetActive(false);
                    return;
                }
                SkillDeleteDialog.instance.skill = SkillManage.instance.click;
                break;
        }
        SkillManage.instance.FindSkills();
        SkillManage.instance.SetSKillExplainText();
    }
    
}
