/*
 * Writes the coin reward for the current iStageKind into the attached Text, doubled while an event
 * runs. Awake caches the Text; TextSet runs only when other code calls it, and stage kinds outside
 * 1 to 6 leave the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiWaitingRewardText : MonoBehaviour
{
	Text text;
	// Use this for initialization
	void Awake ()
	{
		text = GetComponent<Text>();
	}

	public void TextSet()
	{
		if(hDataManager.getInstance.iStageKind == 1)
		{
			// bIsEventTime is the flag that GiftAndEventTimer sets and clears, so the amount shown
			// depends on when TextSet is called.
			if(hDataManager.getInstance.bIsEventTime)
			{
				text.text = "2,000";
			}
			else
				text.text = "1,000";
		}
		else if(hDataManager.getInstance.iStageKind == 2)
		{
			if(hDataManager.getInstance.bIsEventTime)
			{
				text.text = "4,000";
			}
			else
				text.text = "2,000";
		}
		else if(hDataManager.getInstance.iStageKind == 3)
		{
			if(hDataManager.getInstance.bIsEventTime)
			{
				text.text = "20,000";
			}
			else
				text.text = "10,000";
		}
		else if(hDataManager.getInstance.iStageKind == 4)
		{
			if(hDataManager.getInstance.bIsEventTime)
			{
				text.text = "200,000";
			}
			else
				text.text = "100,000";
		}
		else if(hDataManager.getInstance.iStageKind == 5)
		{
			if(hDataManager.getInstance.bIsEventTime)
			{
				text.text = "2,000,000";
			}
			else
				text.text = "1,000,000";
		}
		else if(hDataManager.getInstance.iStageKind == 6)
		{
			if(hDataManager.getInstance.bIsEventTime)
			{
				text.text = "20,000,000";
			}
			else
				text.text = "10,000,000";
		}
	}
}
