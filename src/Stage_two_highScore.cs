/*
 * Shows stage two's best score and the score-style button image once iOpenStage exceeds 1,
 * refreshing at Start and on each re-enable.
 */
using UnityEngine;

public class Stage_two_highScore : MonoBehaviour {

	

	public GameObject bestScore;

	public GameObject openPrice;

	public GameObject StageNumText;
	// Use this for initialization
	void Start () {
		ImageSetting ();
	}
	void OnEnable(){
		ImageSetting ();
	}
	
	public void ImageSetting(){
		// Button.enabled is never touched here, so a value of 1 or less keeps whatever state the
		// scene set.
		if(hDataManager.getInstance.iOpenStage >1)
		{

			bestScore.SetActive(true);
			StageNumText.SetActive(true);
			openPrice.SetActive(false);
			bestScore.GetComponent<UnityEngine.UI.Text>().text
					= hDataManager.getInstance.iStageTwoMaxScore.ToString();

			gameObject.GetComponent
				<UnityEngine.UI.Image> ().sprite
					= Resources.Load<Sprite> ("UI/0_main/box_challenge_bt_socore");
		}
		else
		{

		}
	}
}
