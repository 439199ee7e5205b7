/*
 * Counts a shown money amount up to the value given to outputMoney, one step every 0.06 s. Each
 * step adds a tenth of the shown value plus one; for example, 10 becomes 12. When the count
 * finishes in game state 3, the game switches to state 4.
 */
using UnityEngine;
using UnityEngine.UI;

public class sc_GainMoneyText : MonoBehaviour
{
	private Text txt;

	private int realMoney;
	private int showMoney;
	private bool startRunning;
	private float t;

	private void Awake()
	{
		txt = GetComponentInChildren<Text>();
		printText("+0");
	}


	private void Update()
	{
		if(startRunning)
		{
			if (t < 0.06f)
				t += Time.deltaTime;
			else
			{
				t -= 0.06f;
				// 업데이트 업데이트
				if(showMoney <= realMoney)
				{
					showMoney += (showMoney) / 10 + 1;
					if (showMoney >= realMoney)
					{
						showMoney = realMoney;
						startRunning = false;
						t = 0f;
						if(sc_God.GameState == 3)
							GameObject.Find("God").GetComponent<sc_God>().ChangeGameState(4);
					}
				}
				printText("+" + showMoney.ToString());
			}
		}
	}

	public void outputMoney(int money)
	{
		realMoney = money;
		startRunning = true;
	}

	public void printText(string str)
	{
		txt.text = str;
	}
}
