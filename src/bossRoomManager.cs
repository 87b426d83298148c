/*
 * Boss room trigger. The first time the player enters while spawned is true, it switches the
 * music, spawns the boss prefab under myRoom and gives the boss the shared HP bar and text. A
 * coroutine then freezes game time for a five-second intro framed on the boss, moves the camera to
 * the room centre and starts the boss's AI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class bossRoomManager : MonoBehaviour
{
    //BOSS Create
    public GameObject bossPref;
    public GameObject bossTag;
    public GameObject bossHpBar;
    public Image bossHpImg;
    public Text bossHpText;
    /// <summary>
    /// Must be true before entering has any effect.
    /// </summary>
    public bool spawned;
    GameObject boss;
    BoxCollider2D box;
    Camera mainCam;

    public Room myRoom;
    public GameObject nextScenePortal;
    /// <summary>
    /// Latches after the first entry so the boss spawns only once.
    /// </summary>
    bool enter;
    void Awake()
    {
    }

    void Start()
    {
        nextScenePortal.SetActive(false);
        box = gameObject.GetComponent<BoxCollider2D>();
        mainCam = GameObject.Find("Main Camera").GetComponent<Camera>();
        bossHpBar.SetActive(false);
        bossTag.SetActive(false);
    }
    private void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {     
        if (collision.GetComponent<Player>() != null)
        {
            if (enter==false && spawned)
            {
                ThemeSoundManager.instance.PauseAll();
                ThemeSoundManager.instance.PlayBossRoomSound();
                enter = true;//한번 밟으면 방 다시 안밟음
                enterPlayer();                 
            }

        }
    }
    void enterPlayer()
    {
        Debug.Log("Enter");
        // With no prefab set, the music still switches but no boss appears.
        if (bossPref == null)
        {
            return;
        }
        bossHpBar.SetActive(true);
        boss = Instantiate(bossPref);
        boss.SetActive(true);       
        BossParent bp = boss.GetComponent<BossParent>();
        bp.myRoom = myRoom;
        boss.transform.SetParent(myRoom.gameObject.transform);
        // Placed 5 units above the room's centre, in room-local coordinates.
        boss.transform.localPosition = new Vector3(0, 5);
        boss.SetActive(true);
        // The room is assigned before the boss's Start runs, and Stage1Boss.setHp relies on it.
        boss.GetComponent<BossParent>().room = this;
        setProperties(bp);
        StartCoroutine(showBossNameTag());
    }
    public void setProperties(BossParent bs)
    {
        bs.hpBar = bossHpImg;
        bs.hpText = bossHpText;
        // Shows current HP, cast to int, over max HP.
        bs.hpText.text = ((int)bs.curHp).ToString() + " / " + bs.maxHp.ToString();
    }
    IEnumerator showBossNameTag()
    {
        Debug.Log("WAIT");
        mainCam = GameObject.Find("Main Camera").GetComponent<Camera>();
        mainCam.transform.position = new Vector3(boss.transform.position.x, boss.transform.position.y,-300);
        mainCam.orthographicSize = 12f;
        bossTag.SetActive(true);
        // Time stops during the intro. WaitForSecondsRealtime is used because a scaled wait would
        // never finish at time scale 0.
        Time.timeScale = 0;
        yield return new WaitForSecondsRealtime(5f);
        //카메라 방 중앙으로 이동
        mainCam.transform.position = new Vector3(myRoom.transform.position.x, myRoom.transform.position.y, -300);
        mainCam.orthographicSize = 16f;
        bossTag.SetActive(false);
        bossHpBar.SetActive(true);
        Debug.Log("START");
        Time.timeScale = 1;
        // Gravity is enabled only after the intro; starting AI requires the boss to have a
        // Stage1Boss component.
        boss.GetComponent<Rigidbody2D>().gravityScale = 1;
        StartCoroutine(boss.GetComponent<Stage1Boss>().AI());
    }
}
