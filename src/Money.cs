/*
 * Holds a coin count as a singleton; GetMoney adds the amount, where a negative amount lowers it,
 * and rewrites the text with the new total.
 */
using UnityEngine;
using UnityEngine.UI;

public class Money : MonoBehaviour
{
    public static Money instance;

    int value = 0;

    public Text text;

    void Awake()
    {
        instance = this;
    }

    void AdjustText()
    {
        text.text = "" + value;
    }

    public void GetMoney(int val)
    {
        value += val;
        AdjustText();
    }
}
