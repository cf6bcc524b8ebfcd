/*
 * Picks the title image during Awake. Language code 1 or 2 loads a matching sprite from Resources
 * and resizes it to native size, and any other code hides this object.
 */
using UnityEngine;

public class titleNameChange : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
		if(hDataManager.getInstance.iLanguageCode ==1)
		{
			gameObject.GetComponent
				<UnityEngine.UI.Image>().sprite 
					= Resources.Load<Sprite>("UI/0_main/bg_title_kr");
			gameObject.GetComponent
				<UnityEngine.UI.Image>().SetNativeSize();
			
		}
		else if(hDataManager.getInstance.iLanguageCode == 2)
		{
			gameObject.GetComponent
				<UnityEngine.UI.Image>().sprite 
					= Resources.Load<Sprite>("UI/0_main/bg_title_jp");
			gameObject.GetComponent
				<UnityEngine.UI.Image>().SetNativeSize();		
		}
		else
		{
			gameObject.SetActive(false);
		}

	}
	

}
