/*
 * Flashes the time-out banner: once ChangeStart is called, two coroutines alternate the timeout_1
 * and timeout_2 sprites, each starting the other. After the seventh swap the last one calls
 * MultiManager.ResultSet and the chain stops.
 */
using UnityEngine;
using System.Collections;

public class TimeOutImg_m : MonoBehaviour {
	
	private int changeCount;
	private int imageKind;

//_____________________________________________
    
    void Start () {
		changeCount = 0;
		imageKind = 0;
    }
    
    
	/// <summary>
	/// imageKind is 0 after Start, so the first swap shows timeout_2. Counts then run 1–7, with odd
	/// counts on timeout_2, and count 7 ends the chain.
	/// </summary>
	public void ChangeStart() {
		if(imageKind == 1) {
			StartCoroutine("ImageChange");
		}
		else if(imageKind == 0) {
			StartCoroutine("ImageChange2");
		}
	}
	
//_____________________________________________
    
    
    IEnumerator ImageChange() {
		// The wait scales with deltaTime at the moment the coroutine starts: about 0.1 s at 60
		// fps.
		yield return new WaitForSeconds(0.1f*Time.deltaTime*60f);
		
		GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("UI/1_ingame/timeout_1");
		changeCount++;
		imageKind = 0;
		// Once the count passes 6, results are shown instead of scheduling another swap; a
		// MultiManager must exist in the scene.
		if(changeCount > 6) {
			FindObjectOfType<MultiManager>().ResultSet();
		} 
		else {
			StartCoroutine("ImageChange2");
		}
	}
	
	
	
	
	IEnumerator ImageChange2() {
		yield return new WaitForSeconds(0.1f*Time.deltaTime*60f);
	
		GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("UI/1_ingame/timeout_2");
		changeCount++;
		imageKind = 1;
		if(changeCount > 6) {
			FindObjectOfType<MultiManager>().ResultSet();
		} 
		else {
			StartCoroutine("ImageChange");
		}
	}
}
