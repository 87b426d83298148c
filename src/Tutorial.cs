using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{
	public Image inGame, skillUI, statUI, map;
    public Text text;
	public GameObject[] dialog;
	int dialogCnt;
	// Start is called before the first frame update
	void Start()
    {
		for (int i = 0; i < dialog.Length; i++)
		{
			dialog[i].SetActive(false);
		}
	}

    // Update is called once per frame
    void Update()
    {
    }
	/// <summary>
	/// Steps to the next dialog; the last one stays shown and further clicks do nothing. The first
	/// click shows index 1.
	/// </summary>
	public void OnClick()
	{
		// Keeps dialogCnt + 1 inside the array; an array of zero or one entries never advances.
		if (dialogCnt + 1 >= dialog.Length) return;
		dialogCnt++;
		dialog[dialogCnt-1].SetActive(false);
		dialog[dialogCnt].SetActive(true);

	}
}
