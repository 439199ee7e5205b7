/*
 * Sets the text of the first Text found on this object or its children.
 */
using UnityEngine;
using UnityEngine.UI;

public class sc_DoubleText : MonoBehaviour
{
	private Text txt;

	private void Awake()
	{
		txt = GetComponentInChildren<Text>();
	}

	public void printText(string str)
	{
		txt.text = str;
	}
}
