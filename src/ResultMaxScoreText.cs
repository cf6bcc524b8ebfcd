/*
 * Writes the stored best score for the current stage into the attached Text once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultMaxScoreText : MonoBehaviour {

    Text text;

    // Use this for initialization
   
    void Start()
    {
        text = GetComponent<Text>();

        // The value is read at Start, so it already includes any record GoalInCheck.AddScore
        // raised during the round. A stage kind outside 1 to 6 shows the fixed text 999.
        switch (hDataManager.getInstance.iStageKind)
        {
            case 1:
                text.text = hDataManager.getInstance.iStageOneMaxScore.ToString();
                break;
            case 2:
                text.text = hDataManager.getInstance.iStageTwoMaxScore.ToString();
                break;
            case 3:
                text.text = hDataManager.getInstance.iStageThreeMaxScore.ToString();
                break;
            case 4:
                text.text = hDataManager.getInstance.iStageFourMaxScore.ToString();
                break;
            case 5:
                text.text = hDataManager.getInstance.iStageFiveMaxScore.ToString();
                break;
            case 6:
                text.text = hDataManager.getInstance.iStageSixMaxScore.ToString();
                break;
            default:
                text.text = "999";
                break;
        }
    }
}
