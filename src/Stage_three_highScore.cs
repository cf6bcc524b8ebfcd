using UnityEngine;

public class Stage_three_highScore : MonoBehaviour {

	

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
	
	/// <summary>
	/// Stage three shows its best score once iOpenStage is above 2 and offers the unlock when it is
	/// above 1 but not 2. Below that, the button is disabled;
	/// otherwise it is enabled again.
	/// </summary>
	public void ImageSetting(){
		gameObject.GetComponent<UnityEngine.UI.Button>().enabled = true;
		if(hDataManager.getInstance.iOpenStage >2)
		{
			bestScore.SetActive(true);
			StageNumText.SetActive(true);
			openPrice.SetActive(false);
			bestScore.GetComponent<UnityEngine.UI.Text>().text
				= hDataManager.getInstance.iStageThreeMaxScore.ToString();

			gameObject.GetComponent
				<UnityEngine.UI.Image> ().sprite
					= Resources.Load<Sprite> ("UI/0_main/box_challenge_bt_socore");
		}
		else if(hDataManager.getInstance.iOpenStage >1)
		{
			bestScore.SetActive(false);
			openPrice.SetActive(true);
			StageNumText.SetActive(false);
			gameObject.GetComponent
				<UnityEngine.UI.Image> ().sprite
					= Resources.Load<Sprite> ("UI/0_main/box_challenge_bt_unlock");

		}
		else
		{
			// Only the Button component is disabled. The sprite and child objects keep their
			// current state.
			gameObject.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
	}
}
