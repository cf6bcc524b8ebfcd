/*
 * Holds references to the six stage buttons. Each time it is enabled, it makes every one recompute
 * its score, unlock and image state from saved progress.
 */
using UnityEngine;

public class buttomImgChange : MonoBehaviour {

	public Stage_one_highScore stageOneButton;
	public Stage_two_highScore stageTwoButton;
	public Stage_three_highScore stageThreeButton;
	public Stage_four_highScore stageFourButton;
	public Stage_five_highScore stageFiveButton;
	public Stage_six_highScore stageSixButton;

	void OnEnable () {
		ButtonImageSet ();
	}

	public void ButtonImageSet(){
		stageOneButton.ImageSetting ();
		stageTwoButton.ImageSetting ();
		stageThreeButton.ImageSetting ();
		stageFourButton.ImageSetting ();
		stageFiveButton.ImageSetting ();
		stageSixButton.ImageSetting ();
	}
}
