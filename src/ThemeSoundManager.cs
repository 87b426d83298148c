/*
 * Switches looping background music among spawn, enemy and boss rooms. Field s records which track
 * is playing. Each Play method pauses the other two tracks and starts its own only when s differs,
 * so repeated calls for the same room don't call Play again. PauseAll pauses all three and resets
 * s to none.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ThemeSoundManager : MonoBehaviour
{
    private enum sound
    {
        spawnPlay,
        enemyPlay,
        bossPlay,
        none,
    }
    public static ThemeSoundManager instance;

    private AudioSource source;
    public AudioSource spawn, enemy, boss;

    public float volume=0.5f;

    //스폰룸 적음악 보스방음악 재생하는 변수
    ThemeSoundManager.sound s = sound.none;

    public void Awake()
    {
        // Looping is set here so each track repeats for as long as its room is active.
        instance = this;
        spawn.loop = true;
        enemy.loop = true;
        boss.loop = true;
    }
    void Start()
    {
        // The inspector volume is applied and all tracks are paused, leaving s at none so the
        // first Play call starts a track.
        setVolume();
        PauseAll();
    }

    //스폰룸 사운드 재생 일시정지
    public void PlaySpawnRoomSound()//첫방임
    {
        PauseBossRoomSound();
        PauseEnemyRoomSound();
        // The other tracks are already paused at this point, so an early return still leaves only
        // this room's music playing.
        if (s == sound.spawnPlay) return;
        s = sound.spawnPlay;
        spawn.Play();
        PauseBossRoomSound();
        PauseEnemyRoomSound();
    }
    public void PauseSpawnRoomSound()
    {
        spawn.Pause();
    }
    //적방 사운드 재생 일시정지
    public void PlayEnemyRoomSound()//적방
    {
        Debug.Log("enemy");
        PauseSpawnRoomSound();
        PauseBossRoomSound();
        if (s == sound.enemyPlay) return;
        s = sound.enemyPlay;
        enemy.Play();
        PauseSpawnRoomSound();
        PauseBossRoomSound();

    }
    public void PauseEnemyRoomSound()
    {
        enemy.Pause();
    }
    //보스방 사운드 재생 일시정지
    public void PlayBossRoomSound()//보스방
    {
        Debug.Log("boss");
        PauseSpawnRoomSound();
        PauseEnemyRoomSound();
        if (s == sound.bossPlay) return;
        s = sound.bossPlay;
        boss.Play();
        PauseSpawnRoomSound();
        PauseEnemyRoomSound();
    }
    public void PauseBossRoomSound()
    {
        boss.Pause();
    }
    //돌아갈때 일단 모든 사운드 정지
    public void PauseAll()
    {
        boss.Pause();
        enemy.Pause();
        spawn.Pause();
        // Resetting s lets the next Play call of any room start its track again.
        s = sound.none;
    }
    //전체 볼륨조정
    public void adjustVolume(float val) {
        volume = val;
        // One value sets the volume of all three sources and is kept in volume for later setVolume
        // calls.
        enemy.volume = boss.volume = spawn.volume = volume;
    }

    public void setVolume()
    {
        enemy.volume = volume;
        spawn.volume = volume;
        boss.volume = volume;
    }
}
