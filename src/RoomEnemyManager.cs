/*
 * Drives one room through its trigger. The first time the player enters a room that is not the
 * spawn room, SpawnEnemy fills it with cnt random enemies and hides its portal. Each Enemy is
 * given this manager and reports kills through killEnemyCounter; once killCnt reaches cnt, the
 * room is cleared, the portal comes back and a chest appears. The enter and stay callbacks also
 * start this room type's music and pause the other tracks.
 */
using UnityEngine;

public class RoomEnemyManager : MonoBehaviour
{
    public GameObject chest;
    public Room room;
    public GameObject[] enemy;

    public int cnt;
    public Vector3[] spawnPoint;

    GameObject[] enemys;

    public int killCnt;

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.GetComponent<Player>() != null)
        {
            if (this.room.myType == Room.type.boss)
            {
                ThemeSoundManager.instance.PauseEnemyRoomSound();
                ThemeSoundManager.instance.PauseSpawnRoomSound();
            }
            else if (this.room.myType == Room.type.enemy)
            {
                ThemeSoundManager.instance.PauseSpawnRoomSound();
                ThemeSoundManager.instance.PauseBossRoomSound();
            }
            else if (this.room.myType == Room.type.spawn)
            {
                // The track is restarted only when it has stopped, because this runs on every
                // physics step the player stays inside.
                if (!(ThemeSoundManager.instance.spawn.isPlaying))
                {
                    ThemeSoundManager.instance.spawn.Play();
                }
                ThemeSoundManager.instance.PauseBossRoomSound();
                ThemeSoundManager.instance.PauseEnemyRoomSound();
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.GetComponent<Player>() != null)
        {
            if (!(this.room.isSpawned))
            {
                if (!(this.room.myType == Room.type.spawn))
                {
                    SpawnEnemy();
                }
            }

            this.room.enter = true;

            if (this.room.myType == Room.type.boss)
            {
                ThemeSoundManager.instance.PlayBossRoomSound();
            }
            else if (this.room.myType == Room.type.enemy)
            {
                ThemeSoundManager.instance.PlayEnemyRoomSound();
            }
            else if (this.room.myType == Room.type.spawn)
            {
                Debug.Log("spawnRoom");
                ThemeSoundManager.instance.PlaySpawnRoomSound();
            }
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.GetComponent<Player>() != null)
        {
            this.room.enter = false;
        }
    }

    void SpawnEnemy()
    {
        room.isSpawned = true;
        room.portal.gameObject.SetActive(false);
        
        enemys = new GameObject[cnt];

        // pointer rises once per enemy in either branch, so it equals i. The first
        // spawnPoint.Length enemies each get a random point plus jitter, and later ones cycle
        // through the points in order: with 3 points and cnt 5, enemies 3 and 4 go to points 0 and
        // 1. spawnPoint must not be empty.
        for (int i = 0, pointer = 0; i < cnt; i++)
        {
            enemys[i] = Instantiate(getEnemyType());
            enemys[i].GetComponent<Enemy>().myRoom = room;

            enemys[i].transform.SetParent(this.transform);

            if (enemys[i].GetComponent<Enemy>() == null)
            {
                Debug.Log(enemys[i].transform.name);
            }
            enemys[i].GetComponent<Enemy>().manager = this;

            if (i < spawnPoint.Length && pointer < spawnPoint.Length && spawnPoint.Length > pointer)
            {
                // Random picks can repeat; the jitter is -0.5..0.5 in x and 0..1 upward, in world
                // space through the room's position.
                enemys[i].transform.position = getSpawnPoint() + new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(0f, 1f));
                pointer++;
            }
            else
            {
                // These positions are local to this manager and are not offset by the room.
                enemys[i].transform.localPosition = spawnPoint[pointer++ % spawnPoint.Length];
            }

            enemys[i].GetComponent<Enemy>().spawnPoint = enemys[i].transform.position;
        }
    }

    Vector3 getSpawnPoint()
    {
        int index = Random.Range(0, spawnPoint.Length);
        return spawnPoint[index] + this.room.transform.position;
    }

    GameObject getEnemyType()
    {
        int index = Random.Range(0, enemy.Length);

        return enemy[index];
    }

    /*** kill + cnt ***/
    public void killEnemyCounter()
    {
        killCnt++;

        if (killCnt >= cnt)
        {
            room.cleared = true;
            room.portal.gameObject.SetActive(true);
            spawnChest();
        }
    }

    public void spawnChest()
    {
        Vector3 position = getSpawnPoint();
        GameObject instantiateChest = Instantiate(chest);
        if(position.x <= -15f) {
            // Vector3 times Vector2 is computed as a Vector2, so this flips x and zeroes y and z:
            // (-20, 3, 0) becomes (20, 0, 0).
            position *= Vector2.left;
        }
        // C# % keeps the sign of its left operand, so (12.5, 14) becomes (2.5, 4) and (-7, 3) is
        // unchanged; the result is then used as a local position under this manager.
        position = new Vector2(position.x%10, position.y%10);
        Debug.Log(position);
        instantiateChest.transform.parent = this.transform;
        instantiateChest.transform.localPosition = position;
    }
}
