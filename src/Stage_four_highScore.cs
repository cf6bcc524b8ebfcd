using UnityEngine;

public class Stage_four_highScore : MonoBehaviour {

	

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
	/// Stage four shows its best score once iOpenStage is above 3 and offers the unlock when it is
	/// above 2 but not 3. Below that, the button is disabled;
	/// otherwise it is enabled again.
	/// </summary>
	public void ImageSetting(){
		gameObject.GetComponent<UnityEngine.UI.Button>().enabled = true;
		if(hDataManager.getInstance.iOpenStage >3)
		{	
			StageNumText.SetActive(true);
			bestScore.SetActive(true);
			openPrice.SetActive(false);
			bestScore.GetComponent<UnityEngine.UI.Text>().text
				= hDataManager.getInstance.iStageFourMaxScore.ToString();

			gameObject.GetComponent
				<UnityEngine.UI.Image> ().sprite
					= Resources.Load<Sprite> ("UI/0_main/box_challenge_bt_socore");
		}
		else if(hDataManager.getInstance.iOpenStage >2)
		{
			StageNumText.SetActive(false);
			bestScore.SetActive(false);
			openPrice.SetActive(true);

			gameObject.GetComponent
				<UnityEngine.UI.Image> ().sprite
					= Resources.Load<Sprite> ("UI/0_main/box_challenge_bt_unlock");

		}
		else
		{
			// Only the Button component is disabled. The sprite and child objects stay as they
			// were.
			gameObject.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
	}
}
