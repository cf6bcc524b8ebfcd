using UnityEngine;
using UnityEngine.UI;

public class RewardText : MonoBehaviour
{
	Text text;
	// Use this for initialization
	void Start ()
	{
		text = GetComponent<Text>();
		string tempUUID = hDataManager.getInstance.uuid;

		// Shows the fifth dash-separated part of the uuid. A non-empty uuid with fewer than four
		// dashes throws here.
		if(tempUUID.Length > 1)
		{
			string[] newUUID = tempUUID.Split('-');
			text.text = newUUID[4];
		}
	}
}
