/*
 * Disables the button at Start when no rewarded ad is loaded. Pressing it clears the loaded flag,
 * disables the button, and sends MSG_REWARDAD_SHOW through hNetworkMessage.JniMessage.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardADBt_Main : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		if(!hDataManager.getInstance.bIsRewardADLoad)
		{
			GetComponent<Button>().interactable = false;
		}
	}
	public void ShowRewardAD()
	{
		hDataManager.getInstance.bIsRewardADLoad = false;
		GetComponent<Button>().interactable = false;
		hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_REWARDAD_SHOW, 0);
	}
}
