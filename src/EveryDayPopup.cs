/*
 * Plays the daily-reward stamp animation: Start enlarges the stamps for each day reached so far
 * and tints the current day's stamp yellow. After a half-second delay, Update shrinks them back to
 * normal size one at a time, showing each next stamp as the previous one settles. The isFinish
 * flag gates Update, and GotItnum holds the index of the stamp being animated.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EveryDayPopup : MonoBehaviour {
	/// <summary>
	/// Read for indexes 0–6, so it needs at least seven entries.
	/// </summary>
	public GameObject[] GotIt;
	
	private int everydayNum;
	private bool isFinish;
	/// <summary>
	/// Index of the stamp currently shrinking; Update advances it from 0 up to everydayNum-1.
	/// </summary>
	private int GotItnum;
	
    void Start () {
	everydayNum = hDataManager.getInstance.iEveryDay;
	// Hides all seven stamps first; each is shown again only when the animation reaches it.
	for (int i = 0; i < 7; i++) {
		GotIt[i].SetActive(false);
	}
	// Held true until the coroutine clears it, so Update does nothing during the 0.5 s pause.
	isFinish = true;
	GotItnum = 0;	
	GotIt[0].SetActive(true);
	
	for (int i = 0; i < everydayNum; i++) {
		// Only the first everydayNum stamps grow, by 1 on x and y; z is untouched.
		GotIt[i].transform.localScale += new Vector3(1f,1f,0);
	}
	
	// everydayNum must be 1–7 here, since it is used as an array index minus one.
	GotIt[everydayNum-1].GetComponent<Image>().color = Color.yellow;
	// Started by name; after 0.5 s it sets isFinish false, which starts the shrinking in Update.
	StartCoroutine("GotItMark");
    }
    
	void Update () {
		if(!(isFinish)) {
			// Each case shrinks one stamp. Once its x scale reaches 1, the case snaps it to
			// exactly 1 and moves to the next stamp, or stops if that stamp is the current day.
			switch(GotItnum) {
			case 0 : {
				// Stamps before the current day shrink fast and the current day's shrinks slowly.
				// Example, everydayNum 3 and a start scale near 2: stamp 0 at 7/s takes about 0.14
				// s, stamp 1 at 6/s about 0.17 s, and stamp 2 at 2/s about 0.5 s, then isFinish is
				// set.
				if(everydayNum == 1) {
					GotIt[0].transform.localScale -= new Vector3(3f*Time.deltaTime , 3f*Time.deltaTime ,0);
				}
				else {
					GotIt[0].transform.localScale -= new Vector3(7f*Time.deltaTime , 7f*Time.deltaTime ,0);
				}

				// The shrink overshoots below 1 by up to one frame's step, so the snap restores
				// the exact size, including z.
				if(GotIt[0].transform.localScale.x <= 1f) {
					GotIt[0].transform.localScale = new Vector3(1f ,1f ,1f);
					GotItnum = 1;
					
					// Day one ends here; on later days, showing the next stamp hands it to the
					// next frame's case.
					if(everydayNum == 1) {
						isFinish = true;
					}
					else {
						GotIt[1].SetActive(true);
					}
				}
				break;
			}
			case 1 : {
				if(everydayNum == 2) {
					GotIt[1].transform.localScale -= new Vector3(2f*Time.deltaTime , 2f*Time.deltaTime ,0);
				}
				else {
					GotIt[1].transform.localScale -= new Vector3(6f*Time.deltaTime , 6f*Time.deltaTime ,0);
				}
				if(GotIt[1].transform.localScale.x <= 1f) {
					GotIt[1].transform.localScale = new Vector3(1f ,1f ,1f);
					GotItnum = 2;
					
					if(everydayNum == 2) {
						isFinish = true;
					}
					else {
						GotIt[2].SetActive(true);
					}
				}
				break;
			}
			case 2 : {
				if(everydayNum == 3) {
					GotIt[2].transform.localScale -= new Vector3(2f*Time.deltaTime , 2f*Time.deltaTime ,0);
				}
				else {
					GotIt[2].transform.localScale -= new Vector3(6f*Time.deltaTime , 6f*Time.deltaTime ,0);
				}
				if(GotIt[2].transform.localScale.x <= 1f) {
					GotIt[2].transform.localScale = new Vector3(1f ,1f ,1f);
					GotItnum = 3;
					
					if(everydayNum == 3) {
						isFinish = true;
					}
					else {
						GotIt[3].SetActive(true);
					}
				}
				break;
			}
			case 3 : {
				if(everydayNum == 4) {
					GotIt[3].transform.localScale -= new Vector3(2f*Time.deltaTime , 2f*Time.deltaTime ,0);
				}
				else {
					GotIt[3].transform.localScale -= new Vector3(6f*Time.deltaTime , 6f*Time.deltaTime ,0);
				}
				if(GotIt[3].transform.localScale.x <= 1f) {
					GotIt[3].transform.localScale = new Vector3(1f ,1f ,1f);
					GotItnum = 4;
					
					if(everydayNum == 4) {
						isFinish = true;
					}
					else {
						GotIt[4].SetActive(true);
					}
				}
				break;
			}
			case 4 : {
				if(everydayNum == 5) {
					GotIt[4].transform.localScale -= new Vector3(2f*Time.deltaTime , 2f*Time.deltaTime ,0);
				}
				else {
					GotIt[4].transform.localScale -= new Vector3(6f*Time.deltaTime , 6f*Time.deltaTime ,0);
				}
				if(GotIt[4].transform.localScale.x <= 1f) {
					GotIt[4].transform.localScale = new Vector3(1f ,1f ,1f);
					GotItnum = 5;
					
					if(everydayNum == 5) {
						isFinish = true;
					}
					else {
						GotIt[5].SetActive(true);
					}
				}
				break;
			}
			case 5 : {
				if(everydayNum == 6) {
					GotIt[5].transform.localScale -= new Vector3(2f*Time.deltaTime , 2f*Time.deltaTime ,0);
				}
				else {
					GotIt[5].transform.localScale -= new Vector3(6f*Time.deltaTime , 6f*Time.deltaTime ,0);
				}
				if(GotIt[5].transform.localScale.x <= 1f) {
					GotIt[5].transform.localScale = new Vector3(1f ,1f ,1f);
					GotItnum = 6;
					
					if(everydayNum == 6) {
						isFinish = true;
					}
					else {
						GotIt[6].SetActive(true);
					}
				}
				break;
			}
			// Reached only when everydayNum is 7, so it always uses the slow rate and always
			// finishes.
			case 6 : {
				GotIt[6].transform.localScale -= new Vector3(2f*Time.deltaTime , 2f*Time.deltaTime ,0);
				if(GotIt[6].transform.localScale.x <= 1f) {
					GotIt[6].transform.localScale = new Vector3(1f ,1f ,1f);
					isFinish = true;
				}
				break;
			}
			}
		}
    }
	
	IEnumerator GotItMark() {
	yield return new WaitForSeconds(0.5f);
	
	isFinish = false;
	}
}
