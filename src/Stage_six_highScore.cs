using UnityEngine;

public class Stage_six_highScore : MonoBehaviour {

	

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
	/// Stage six shows its best score once iOpenStage is above 5 and offers the unlock when it is
	/// above 4 but not 5. Below that, the button is disabled;
	/// otherwise it is enabled again.
	/// </summary>
	public void ImageSetting(){
		gameObject.GetComponent<UnityEngine.UI.Button>().enabled = true;
		if(hDataManager.getInstance.iOpenStage >5)
		{	
			StageNumText.SetActive(true);
			bestScore.SetActive(true);
			openPrice.SetActive(false);
			
			bestScore.GetComponent<UnityEngine.UI.Text>().text
				= hDataManager.getInstance.iStageSixMaxScore.ToString();
			gameObject.GetComponent
				<UnityEngine.UI.Image> ().sprite
					= Resources.Load<Sprite> ("UI/0_main/box_challenge_bt_socore");
		}
		else if(hDataManager.getInstance.iOpenStage >4)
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
			// Only the Button component is disabled. The sprite and child objects are left
			// untouched.
			gameObject.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
	}
}
