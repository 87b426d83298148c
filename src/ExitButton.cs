/*
 * UI button handlers that quit the application, load StartScene, or play the click sound if one is
 * assigned.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitButton : MonoBehaviour
{

    public AudioSource click;
    public void OnClickExit()
    {
        Application.Quit();
    }

    public void OnClickMain()
    {
        SceneManager.LoadScene("StartScene");
    }

    public void PlayClickSound()
    {
        if(click !=null)
        {
            click.Play();
        }
    }
}
