/*
 * Holds a BubbleEnemy reference; its trigger handler is empty, so entering the trigger has no
 * effect.
 */
using UnityEngine;

public class CheckTracingBubble : MonoBehaviour
{
    public BubbleEnemy enemy;
    private void OnTriggerEnter2D(Collider2D collision)
    {

    }
}
