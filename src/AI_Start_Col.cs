/*
 * Trigger sensor for an AI_Start_Player: entering any trigger reverses its walking direction and
 * requests a jump, and staying inside keeps requesting jumps.
 */
using UnityEngine;

public class AI_Start_Col : MonoBehaviour
{
    public AI_Start_Player ai;


    private void OnTriggerEnter2D(Collider2D collision)
    {
        // When neither direction was set, the else branch starts walking left.
        if (ai.left)
        {
            ai.left = false;
            ai.right = true;
            ai.jump = true;
        }
        else
        {
            ai.right = false;
            ai.left = true;
            ai.jump = true;
        }
        if (!ai.left && !ai.right)
        {
            ai.animator.SetTrigger("Idle");
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        ai.jump = true;
    }
}
