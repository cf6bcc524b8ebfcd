/*
 * During Awake, labels its own UI Text with "v " followed by hDataManager's versionName.
 */
using UnityEngine;

public class VersionText : MonoBehaviour {

	
	void Awake(){
		gameObject.GetComponent<UnityEngine.UI.Text>().text = "v " + 
			hDataManager.getInstance.versionName;
	}

	// Use this for initialization
	void Start () {
	
		
	}
	

}
