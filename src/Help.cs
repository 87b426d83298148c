/*
 * In-game help panel. OnClickHelp or Escape opens it on the topic buttons, and each topic handler
 * hides the buttons and shows one of three fixed texts. OnClickReturn steps back from a text to
 * the buttons, or closes the panel from the button view. Every handler plays the click sound
 * through click.click.
 */
using UnityEngine;
using UnityEngine.UI;


public class Help : MonoBehaviour
{
    public StartButton click;
    public GameObject panel;
    public GameObject[] btns;
    public Text text;
    public GameObject textObj;
    private enum screen { inText, inBtn }
    /// <summary>
    /// Records the current view so Return knows whether to go back to the buttons or close the
    /// panel.
    /// </summary>
    screen myScreen = screen.inBtn;

    private string stat = "스텟은 총 3가지가 존재합니다.\n 맷집, 마법, 민첩함이 있으며, 맷집은 HP 최대치를 올려주고 마법은 마나 재생률과 데미지를 올려줍니다. 민첩함은 이동속도를 올려줍니다.\n"
        + "스텟을 올리는 방법은 한가지 입니다. 몬스터를 처치하거나, 방을 클리어 하는 경우 주는 보상으로 초록색 병을 획득한 개수 만큼\n스텟 잔여 포인트가 쌓입니다. 이는 스폰지점에서 깃발을 클릭하여 스텟을 올리는 UI를 열어서 사용할 수 있습니다.";

    private string skill = "스킬은 총 4개를 장착할 수 있습니다. 스킬은 모두 마나를 사용하며, 마나가 최대치 이하인 경우 시간이 지나면서 회복합니다.\n"+
        "스킬은 방 클리어 시 보상으로 획득할 수 있으며, 동일한 단축키에 지정된 스킬은 다시 획득이 불가능해, 해당 단축키의 스킬을 버린 후 획득할 수 있습니다.\n버린 스킬은 다시 획득할 수 없습니다."+
        " 스킬 버리기는 해당 단축키 F1을 눌러 UI를 열 수 있고, 해당 스킬을 클릭해 버릴 수 있습니다.\n스킬 단축키는 총 5개로, (Q, 좌클릭, 1, 2, 3 숫자 키)가 있습니다.\n"+
        "Q에 해당하는 스킬은 포식이라는 기본 고유 스킬로, 버릴 수 없습니다.\n포식 스킬은 피가 매우 낮아진 몬스터를 흡수하여 회복하는 스킬입니다.";

    private string key = "미니맵 단축키는 TAB 키 입니다.\n" +
        "스킬 단축키는 총 5개로, (Q, 좌클릭, 1, 2, 3 숫자 키)가 있습니다.\n"+
        "게임 종료 및 사운드는 ESC키 입니다.\n"+
        "스킬 버리기 UI는 F1입니다.\n"+
        "상자와의 상호작용은 상자와 가까이 간 후 E 키를 통해 상자를 열 수 있습니다.\n"+
        "그 외 오브젝트는 클릭 또는 클릭을 통해 상호작용이 가능합니다.";

    // Start is called before the first frame update
    void Start()
    {
        // The panel starts hidden until Help or Escape opens it.
        panel.SetActive(false);
    }
    public void OnClickStat()
    {
        click.click.Play() ;
        myScreen = screen.inText;
        // Hide every topic button so only the text shows.
        for (int i = 0; i < btns.Length; i++)
        {
            btns[i].SetActive(false);
        }
        textObj.SetActive(true);
        text.text = stat;
    }
    public void OnClickSkill()
    {
        click.click.Play();
        myScreen = screen.inText;
        for (int i = 0; i < btns.Length; i++)
        {
            btns[i].SetActive(false);
        }
        textObj.SetActive(true);
        text.text = skill;
    }
    public void OnClickShortCut()
    {
        click.click.Play();
        myScreen = screen.inText;
        for (int i = 0; i < btns.Length; i++)
        {
            btns[i].SetActive(false);
        }
        textObj.SetActive(true);
        text.text = key;
    }

    public void OnClickHelp()
    {
        click.click.Play();
        // The panel always opens on the buttons, although it does not re-show buttons hidden by a
        // topic.
        myScreen = screen.inBtn;
        panel.SetActive(true);
    }
    public void OnClickReturn()
    {
        click.click.Play();
        // From the button view Return closes the panel; from a text view it restores the buttons
        // instead.
        if (myScreen==screen.inBtn)
        {
            panel.SetActive(false);

        }
        else
        {
            textObj.SetActive(false);
            for(int i = 0; i < btns.Length; i++)
            {
                btns[i].SetActive(true);
            }
            myScreen = screen.inBtn;
        }
            
    }
    // Update is called once per frame
    void Update()
    {
        // Escape opens the panel but leaves myScreen and the buttons as they were.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            click.click.Play();
            panel.SetActive(true);
        }
    }
}
