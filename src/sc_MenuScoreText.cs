/*
 * Shows sc_MenuGod.HighestScore in this Text once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class sc_MenuScoreText : MonoBehaviour
{
	private Text txt;
	void Start()
    {
		txt = GetComponent<Text>();
		txt.text = sc_MenuGod.HighestScore.ToString();
	}
}
