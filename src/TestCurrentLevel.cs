/*
 * Shows the stage level once in Start, e.g. "StageLevel : 3".
 */
using UnityEngine;
using UnityEngine.UI;

public class TestCurrentLevel : MonoBehaviour {
    Text text;

	// Use this for initialization
	void Start () {
        text = GetComponent<Text>();
        text.text = "StageLevel : " + hDataManager.getInstance.iStageLevel;
	}

}
