using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene 0. Loads the save (or writes a new one), then opens the terms scene for a player who has
/// not agreed yet, or the main menu with the cross-promotion popup considered once.
/// </summary>
public class IntroScene : MonoBehaviour {

	void Start () {
		if (hDataManager.getInstance.bIsAgree == true) {
			hDataManager.getInstance.bIsCross = true;
			SceneManager.LoadScene((int)SCENENUM.Scene_MainMenu);
		} else {
			SceneManager.LoadScene((int)SCENENUM.Scene_Agree);
		}
	}
}
