/*
 * Shows the multiplayer win rate as a whole percentage, computed once at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainWinRate : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Text text = GetComponent<Text>();

		if(hDataManager.getInstance.iMultiTotalCount > 0)
		{
			// The rate is truncated, not rounded: 7 wins of 9 gives 77.77, shown as 77%.
			float rate = (float)hDataManager.getInstance.iMultiPlayWinCount / (float)hDataManager.getInstance.iMultiTotalCount *100;

			text.text = ((int)rate).ToString() + "%";
		}
		else
		{
			// With no games played it shows 100% and avoids dividing by zero.
			text.text = "100%";
		}

	
	}
}
