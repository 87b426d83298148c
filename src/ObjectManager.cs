/*
 * Scene-wide spawner reached through instance, which Awake sets; each call creates a new copy of
 * the EXP or HP potion prefab.
 */
using UnityEngine;


public class ObjectManager : MonoBehaviour
{
    public static ObjectManager instance;
    public GameObject expPotion;
    public GameObject hpPotion;
    void Awake()
    {
        instance = this;
    }
    public GameObject getExpPotion()
    {
        Debug.Log("potion spawn");
        return Instantiate(expPotion);
    }
    public GameObject getHpPotion()
    {
        return Instantiate(hpPotion);
    }

}
