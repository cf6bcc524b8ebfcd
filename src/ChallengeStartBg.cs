/*
 * Fills a challenge-start popup for stages 1–6 with the stage picture and that stage's best score
 * from hDataManager.getInstance, and records which stage was chosen in iStageNum.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallengeStartBg : MonoBehaviour {
	public GameObject themaImg;	
	public GameObject HighScoreText;
	/// <summary>
	/// Holds the last stageKind passed to SetPopup, or 0 after Start.
	/// </summary>
	public int iStageNum;	
	
	/// <summary>
	/// Start runs once before the first Update, so a SetPopup call made before then has its
	/// iStageNum overwritten back to 0.
	/// </summary>
	void Start () {
	iStageNum = 0;
    }
    
	public void SetPopup(int stageKind) {
	// Stored before the switch, so an out-of-range value still lands here: SetPopup(7) leaves
	// iStageNum at 7 while the picture and score text stay unchanged.
	iStageNum = stageKind;
	switch(stageKind) {
	case 1: {
		themaImg.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/0_main/challenge_popup_st1");
		// The best score is written with plain ToString, without comma grouping.
		HighScoreText.GetComponent<Text>().text = hDataManager.getInstance.iStageOneMaxScore.ToString();
		iStageNum = 1;
		break;
	}
	case 2: {
		themaImg.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/0_main/challenge_popup_st2");
		HighScoreText.GetComponent<Text>().text = hDataManager.getInstance.iStageTwoMaxScore.ToString();
		iStageNum = 2;
		break;
	}
	case 3: {
		themaImg.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/0_main/challenge_popup_st3");
		HighScoreText.GetComponent<Text>().text = hDataManager.getInstance.iStageThreeMaxScore.ToString();
		iStageNum = 3;
		break;
	}
	case 4: {
		themaImg.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/0_main/challenge_popup_st4");
		HighScoreText.GetComponent<Text>().text = hDataManager.getInstance.iStageFourMaxScore.ToString();
		iStageNum = 4;
		break;
	}
	case 5: {
		themaImg.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/0_main/challenge_popup_st5");
		HighScoreText.GetComponent<Text>().text = hDataManager.getInstance.iStageFiveMaxScore.ToString();
		iStageNum = 5;
		break;
	}
	case 6: {
		themaImg.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/0_main/challenge_popup_st6");
		HighScoreText.GetComponent<Text>().text = hDataManager.getInstance.iStageSixMaxScore.ToString();
		iStageNum = 6;
		break;
	}
	}
	}
}
