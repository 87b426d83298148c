using UnityEngine;
using System.Collections.Generic;           // 리스트 이용!

/// <summary>
/// Follows the player for one second, fading out, and collects every enemy that enters; when the
/// timer ends it spawns one explosion per collected enemy.
/// </summary>
public class ExplosionCircle : MonoBehaviour
{
    public SpriteRenderer img;
    List<Explosion_Player> exp = new List<Explosion_Player>();
    float timer = 1.0f;     // 폭발 딜레이 타이머

    public Explosion_Player pref;
    List<Enemy> enemy = new List<Enemy>();
    void Start()
    {
    }

    void Update()
    {
        this.transform.position = Player.instance.transform.position;
        timer -= Time.deltaTime;
        // Alpha follows the timer, so the circle fades from 1 to 0 over the delay.
        img.color = new Color(img.color.r, img.color.g, img.color.b, timer);     // 스프라이트 렌더러의 컬러값은 reference가 불가능하므로 새로 만들어 할당해줌
        if(timer <= 0)                                                      // 타이머 1초 지나면. 한번만 실행됨 => 생성된 적대상 리스트에 폭발 마법 생성해 보냄
        {
            for (int i = 0; i < enemy.Count; i++)
            {
                // Each explosion is handed its target enemy; an empty list spawns nothing.
                Explosion_Player explosion = Instantiate(pref);       // 원 안에 있었던 적에게 폭발 마법 생성.
                explosion.enemy = enemy[i];
                exp.Add(explosion);
            }
            // Deactivating stops Update, so the spawn loop runs only once even though the timer
            // stays at or below zero.
            gameObject.SetActive(false);
            gameObject.transform.SetParent(GameObject.Find("Trash").transform);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.GetComponent<Enemy>() != null)
        {
            // Contains check keeps an enemy that re-enters from getting a second explosion.
            if (enemy.Contains(collision.GetComponent<Enemy>()))                    // 이미 리스트에 적이 있는 경우 스킵
            {
                return;
            }
            enemy.Add(collision.GetComponent<Enemy>());                             // 적을 리스트에 추가
        }
    }
}
