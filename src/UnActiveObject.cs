/*
 * Button handler that hides the target object and the cursor, re-enables skills and plays a click;
 * a button named "Exit" also restores Time.timeScale to 1.
 */
using UnityEngine;
using UnityEngine.UI;
//버튼 클릭시 오브젝트 비활성해주는 스크립트
public class UnActiveObject : MonoBehaviour
{
    public GameObject obj;

    public void OnClick(){
        if(this.gameObject.transform.name == "Exit"){
            Time.timeScale = 1f;
        }
        obj.SetActive(false);
        Cursor.visible = false;
        SkillParent.canActiveSkill = true;
        SoundManager.instance.PlayClickSound();
    }
}
