/*
 * Writes stage one's saved best score into its label and shows the stage number, both at Start and
 * again whenever re-enabled.
 */
using UnityEngine;

public class Stage_one_highScore : MonoBehaviour {



	public GameObject BestScore;
	public GameObject StageNumText;


	void Awake(){

	}
	// Use this for initialization
	void Start () {
		ImageSetting ();
	}

	void OnEnable(){
		ImageSetting ();
	}
	public void ImageSetting(){
		BestScore.GetComponent
			<UnityEngine.UI.Text> ().text
				= hDataManager.getInstance.iStageOneMaxScore.ToString();

		StageNumText.SetActive (true);
	}

}
