/*
 * Keeps a Text showing the coin count from hDataManager.getInstance, comma-formatted by
 * MakeCommaNum.
 */
using UnityEngine;
using UnityEngine.UI;
public class CoinText : MonoBehaviour {
	private Text text;

	void Start () {
		text = GetComponent<Text>();
		text.text = hDataManager.getInstance.MakeCommaNum(hDataManager.getInstance.iCoin);
	}
	
//_____________________________________________
    
    void Update () {	
		string s = hDataManager.getInstance.MakeCommaNum(hDataManager.getInstance.iCoin);
		// Reformats every frame but assigns only on change, so the Text is not rewritten each
		// frame.
		if(!s.Equals(text.text)) {
			text.text = s;
		}
    }
}
