/*
 * Drains the shared continueTime while the diamond-lack panel is hidden and shows it as this
 * Image's fill amount; once it drops below zero, InGameButton ends the continue offer.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContinueProgress : MonoBehaviour {

	public GameObject _diaLackPanel;
	public GameObject _ButtonSound;

	void Start () {
	}
	

	void Update () {

		if (hDataManager.getInstance.continueTime >= 0) {

			if (_diaLackPanel.gameObject.activeSelf == false) {
				// At 0.002 per frame, a full 1.0 lasts 500 frames, about 8 seconds at 60 fps.
				hDataManager.getInstance.continueTime -= 0.002f;
				GetComponent<Image> ().fillAmount = hDataManager.getInstance.continueTime;
			}

		} else {

			FindObjectOfType<InGameButton> ().ContinueProgressEnd ();
		}
			
	}
		
	public void ContinueCloseBt(){

		if (hDataManager.getInstance.bIsSound) {
			_ButtonSound.GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Audio/1");
			_ButtonSound.GetComponent<AudioSource> ().Play ();
		}

		// Zeroing the timer runs one more drain step, to -0.002, so the offer ends on the
		// following frame.
		hDataManager.getInstance.continueTime = 0.0f;

	}
}
