/*
 * Shows the sum of the six stages' best scores, computed once when the object starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallengeTotalScore : MonoBehaviour {
	private Text text;
	
//_____________________________________________
    
	void Awake () {
	// Caching in Awake makes the Text ready before Start uses it.
	text = GetComponent<Text>();	
	}
	
//_____________________________________________
    
    void Start () {
	// The sum is not recomputed later, so new best scores show only after a reload.
	int total =  hDataManager.getInstance.iStageOneMaxScore + hDataManager.getInstance.iStageTwoMaxScore + hDataManager.getInstance.iStageThreeMaxScore + hDataManager.getInstance.iStageFourMaxScore + hDataManager.getInstance.iStageFiveMaxScore + hDataManager.getInstance.iStageSixMaxScore;
	text.text = total.ToString();
    }
}
