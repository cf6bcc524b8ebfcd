/*
 * Keeps a Text showing the diamond count from hDataManager.getInstance, comma-formatted by
 * MakeCommaNum.
 */
using UnityEngine;
using UnityEngine.UI;
public class DiaText : MonoBehaviour {
	private Text text;

	void Start () {
		text = GetComponent<Text>();
		text.text = hDataManager.getInstance.MakeCommaNum(hDataManager.getInstance.iDiamond);
	}
	
//_____________________________________________
    
    void Update () {	
		string s = hDataManager.getInstance.MakeCommaNum(hDataManager.getInstance.iDiamond);
		// Assigns only when the formatted string differs, leaving an unchanged Text alone.
		if(!s.Equals(text.text)) {
			text.text = s;
		}
    }
}
