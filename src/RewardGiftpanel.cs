/*
 * Each time the panel is enabled, it copies hDataManager's iUUIDRewardDiaNum into the linked Text,
 * so the count is current whenever the panel is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class RewardGiftpanel : MonoBehaviour
{
	public GameObject RewardDiaText;

	// Use this for initialization
	void OnEnable ()
	{
		RewardDiaText.GetComponent<Text>().text = hDataManager.getInstance.iUUIDRewardDiaNum.ToString();
	}
}
