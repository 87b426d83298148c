/*
 * Exposes a skill list and, from Awake, a map from each child index of the "SkillBars" object to
 * that child, so key 0 is its first child and the map is filled before any Start runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillManager : MonoBehaviour
{
    public static SkillManager instance;
    public List<SkillParent> skillList = new List<SkillParent>();

    public Dictionary<int, GameObject> coolDownBars = new Dictionary<int, GameObject>();

    void Awake()
    {
        instance = this;
        GameObject bars = GameObject.Find("SkillBars");
        for (int i = 0; i < bars.transform.childCount; ++i)
        {
            coolDownBars.Add(i, bars.transform.GetChild(i).gameObject);
        }
    }
}
