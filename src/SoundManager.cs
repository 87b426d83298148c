/*
 * Plays sound effects for the whole scene. Awake publishes the instance, and Start builds three
 * name-to-clip dictionaries from the inspector arrays. The Play methods look up clips by name and
 * play them as one-shots on one shared AudioSource, whose volume adjustVolume sets. The
 * dictionaries and source are assigned only in Start, so calls made before then find them null.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    private AudioSource source;
    public AudioClip[] skill_;
    public AudioClip[] ui_;
    public AudioClip[] obj_;

    public Dictionary<string, AudioClip> skill;
    public Dictionary<string, AudioClip> ui;
    public Dictionary<string, AudioClip> obj;

    public void adjustVolume(float val) {
        source.volume = val;
    }

    public void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
        skill = new Dictionary<string, AudioClip>();
        ui = new Dictionary<string, AudioClip>();
        obj = new Dictionary<string, AudioClip>();
        for (int i = 0; i < skill_.Length; i++)
        {
            // Each clip is keyed by its asset name, and two clips with the same name make Add
            // throw, which stops the dictionary from being built.
            skill.Add(skill_[i].name,skill_[i]);
        }
        for (int i = 0; i < ui_.Length; i++)
        {
            ui.Add(ui_[i].name, ui_[i]);
        }
        for (int i = 0; i < obj_.Length; i++)
        {
            obj.Add(obj_[i].name, obj_[i]);
        }
    }

    public void PlaySkillSound(string skillName)
    {
        // Unknown skill names return silently.
        if(!skill.ContainsKey(skillName)) return;
        
        if(skill[skillName] == null)
        {
            Debug.Log("SoundManager skill name is wrong : " + skillName);
            return;
        }
        
        source.PlayOneShot(skill[skillName]);
    }

    public void PlayClickSound()
    {
        // The "click" key must exist in ui, because the indexer throws KeyNotFoundException for a
        // missing key.
        source.PlayOneShot(ui["click"]);
    }

    public void PlayObjSound(string objName)
    {
        // There is no ContainsKey check here, so a name missing from obj throws
        // KeyNotFoundException before this null test.
        if(obj[objName] == null)
        {
            Debug.Log("SoundManager Wrong obj Name : " + objName);
            return;
        }

        source.PlayOneShot(obj[objName]);
    }
    
    public void PlayUISound(string UIname)
    {
        // As with PlayObjSound, a name missing from ui throws instead of reaching the log.
        if(ui[UIname] == null)
        {
            Debug.Log("SoundManager Wrong UI Name : " + UIname);
            return;
        }

        source.PlayOneShot(ui[UIname]);
    }
}
