/*
 * Fills a challenge-unlock popup for one of six stages with that stage's theme picture and a fixed
 * cost string, when SetPopup is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallengeOpenBg : MonoBehaviour {
	/// <summary>
	/// Both object fields must carry the component read from them (Text here, Image on ThemaImg),
	/// since each GetComponent result is used without a check.
	/// </summary>
	public GameObject CostText;	
	public GameObject ThemaImg;
	
//_____________________________________________
    
    void Start () {
    }
    
	/// <summary>
	/// Costs are literal, already comma-grouped strings, so they do not go through any number
	/// formatting. A stageKind outside 1–6 leaves both the picture and the cost from the previous
	/// call.
	/// </summary>
	public void SetPopup(int stageKind) {
		switch(stageKind) {
			case 1: {
				ThemaImg.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/0_main/challenge_popup_st1");
				CostText.GetComponent<Text>().text = "0";
				break;
			}
			case 2: {
				ThemaImg.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/0_main/challenge_popup_st2");
				CostText.GetComponent<Text>().text = "5,000";
				break;
			}
			case 3: {
				ThemaImg.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/0_main/challenge_popup_st3");
				CostText.GetComponent<Text>().text = "10,000";
				break;
			}
			case 4: {
				ThemaImg.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/0_main/challenge_popup_st4");
				CostText.GetComponent<Text>().text = "50,000";
				break;
			}
			case 5: {
				ThemaImg.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/0_main/challenge_popup_st5");
				CostText.GetComponent<Text>().text = "500,000";
				break;
			}
			case 6: {
				ThemaImg.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/0_main/challenge_popup_st6");
				CostText.GetComponent<Text>().text = "5,000,000";
				break;
			}
		}
	}
}
