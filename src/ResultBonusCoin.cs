/*
 * Shows the bonus coins for the round. Start fixes the coins per goal from the stage kind and a
 * bonus rate from iBonusCoinUP. Update then rewrites the text every frame from the current goal
 * count.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultBonusCoin : MonoBehaviour {

     Text text;

    int coinPerGoal;
    float BonusPercent;

    // Use this for initialization

    void Start () {
        text = GetComponent<Text>();

        // A stage kind outside 1 to 6 leaves coinPerGoal at 0, and a bonus level outside 0 to 5
        // leaves BonusPercent at 0; either way the text reads "+ 0".
        switch (hDataManager.getInstance.iStageKind)
        {
            case 1:
                coinPerGoal = 2;
                break;
            case 2:
                coinPerGoal = 3;
                break;
            case 3:
                coinPerGoal = 4;
                break;
            case 4:
                coinPerGoal = 5;
                break;
            case 5:
                coinPerGoal = 7;
                break;
            case 6:
                coinPerGoal = 10;
                break;

        }

        switch (hDataManager.getInstance.iBonusCoinUP)
        {
            case 0:
                BonusPercent = 0f;
                break;
            case 1:
                BonusPercent = 0.05f;
                break;
            case 2:
                BonusPercent = 0.07f;
                break;
            case 3:
                BonusPercent = 0.1f;
                break;
            case 4:
                BonusPercent = 0.13f;
                break;
            case 5:
                BonusPercent = 0.15f;
                break;
        }

    }
	
	// Update is called once per frame
	void Update () {
        // The cast truncates toward zero. Example: 9 goals on stage 2 at bonus level 3 give 9 × 3
        // × 0.1 = 2.7, which shows as "+ 2".
        text.text = "+ " + ((int)(hDataManager.getInstance.iGoalCount * coinPerGoal * BonusPercent)).ToString();
    }
}
