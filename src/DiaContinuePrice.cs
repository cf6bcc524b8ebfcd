/*
 * Each time this object is enabled, it sets the shared continue cost from the count of diamond
 * continues already used and shows it comma-formatted in this Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiaContinuePrice : MonoBehaviour {


	private Text text;

	void OnEnable () {
		
		// Counts 0 and 1 cost 400, 2 costs 600, 3 costs 800, and 4 or more cost 1000; a negative
		// count leaves the previous cost in place.
		if (hDataManager.getInstance.diaContinueCount == 0) {
			hDataManager.getInstance.continueCost = 400;
		} else if (hDataManager.getInstance.diaContinueCount == 1) {
			hDataManager.getInstance.continueCost = 400;
		} else if (hDataManager.getInstance.diaContinueCount == 2) {
			hDataManager.getInstance.continueCost = 600;
		} else if (hDataManager.getInstance.diaContinueCount == 3) {
			hDataManager.getInstance.continueCost = 800;
		} else if (hDataManager.getInstance.diaContinueCount >= 4) {
			hDataManager.getInstance.continueCost = 1000;
		}

		text = GetComponent<Text> ();
		text.text = hDataManager.getInstance.MakeCommaNum(hDataManager.getInstance.continueCost);
	}
}
