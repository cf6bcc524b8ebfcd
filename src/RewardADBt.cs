/*
 * Runs the reward-ad button on the result screen. Start puts a localized button sprite from
 * Resources on the Image and disables the button if no reward ad is loaded. ShowRewardAD clears
 * the loaded flag, disables the button and asks the native layer to show the ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardADBt : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Each code from 0 to 15 loads the sprite whose path ends in the matching language tag.
        // Any other code keeps the sprite already on the Image.
        if(hDataManager.getInstance.iLanguageCode ==0)
        {
            // Resources.Load returns null for a path it cannot find, which would leave the Image
            // with no sprite.
            GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/2_result/RewardAD/ad_reward_result_en");
        }
        else if (hDataManager.getInstance.iLanguageCode == 1)
        {
            GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/2_result/RewardAD/ad_reward_result_ko");
        }
        else if (hDataManager.getInstance.iLanguageCode == 2)
        {
            GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/2_result/RewardAD/ad_reward_result_ja");
        }
        else if (hDataManager.getInstance.iLanguageCode == 3)
        {
            GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/2_result/RewardAD/ad_reward_result_zh-hant");
        }
        else if (hDataManager.getInstance.iLanguageCode == 4)
        {
            GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/2_result/RewardAD/ad_reward_result_es");
        }
        else if (hDataManager.getInstance.iLanguageCode == 5)
        {
            GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/2_result/RewardAD/ad_reward_result_ru");
        }
        else if (hDataManager.getInstance.iLanguageCode == 6)
        {
            GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/2_result/RewardAD/ad_reward_result_pt-br");
        }
        else if (hDataManager.getInstance.iLanguageCode == 7)
        {
            GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/2_result/RewardAD/ad_reward_result_de");
        }
        else if (hDataManager.getInstance.iLanguageCode == 8)
        {
            GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/2_result/RewardAD/ad_reward_result_fr");
        }
        else if (hDataManager.getInstance.iLanguageCode == 9)
        {
            GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/2_result/RewardAD/ad_reward_result_zh-hans");
        }
        else if (hDataManager.getInstance.iLanguageCode == 10)
        {
            GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/2_result/RewardAD/ad_reward_result_it");
        }
        else if (hDataManager.getInstance.iLanguageCode == 11)
        {
            GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/2_result/RewardAD/ad_reward_result_th");
        }
        else if (hDataManager.getInstance.iLanguageCode == 12)
        {
            GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/2_result/RewardAD/ad_reward_result_id");
        }
        else if (hDataManager.getInstance.iLanguageCode == 13)
        {
            GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/2_result/RewardAD/ad_reward_result_vi");
        }
        else if (hDataManager.getInstance.iLanguageCode == 14)
        {
            GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/2_result/RewardAD/ad_reward_result_hi");
        }
        else if (hDataManager.getInstance.iLanguageCode == 15)
        {
            GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/2_result/RewardAD/ad_reward_result_tr");
        }


        // This check runs whatever the language. When the flag is false the button is made
        // unclickable; when it is true, the interactable state stays as it was set in the scene.
        if (hDataManager.getInstance.bIsRewardADLoad == false)
        {
            GetComponent<Button>().interactable = false;
        }
    }

    public void ShowRewardAD()
    {
        // The flag is cleared before the message is sent. Any later Start on this or another
        // button then sees no loaded ad until something sets the flag true again.
        hDataManager.getInstance.bIsRewardADLoad = false;
        // A non-interactable Button raises no click events, so further presses cannot send the
        // show request a second time.
        GetComponent<Button>().interactable = false;
        // The request carries only the message kind and 0; no result of the ad is handled in this
        // class.
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_REWARDAD_SHOW, 0);
    }
}
