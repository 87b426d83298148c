using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartButton : MonoBehaviour
{

    bool loading;
    public Image img,border;
    AsyncOperation op;
    public AudioSource click;
    // Start is called before the first frame update
    void Start()
    {
        click = GetComponent<AudioSource>();
        // Hidden until loading starts.
        img.color = new Color(0, 0, 0, 0);
        border.color = new Color(0, 0, 0, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (loading)
        {
            img.color = new Color(1, 1, 1, 1);
            border.color = new Color(1, 1, 1, 1);
            img.fillAmount = op.progress;
            // With activation held back, progress stops at 0.9; the scene switches only once the
            // click sound has also finished.
            if (op.progress >= 0.9f && !click.isPlaying)
            {
                op.allowSceneActivation = true;
            }
        }
       
    }

    public void OnClick()
    {
        // A second load would wait forever behind the first, which is held until activated.
        if (loading)
        {
            return;
        }
        click.Play();
        op = SceneManager.LoadSceneAsync("Stage1");
        // The load runs now, but the switch waits so the bar can fill and the click can be heard.
        op.allowSceneActivation = false;
        loading = true;
    }

}
