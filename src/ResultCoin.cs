/*
 * Shows the base coins earned. Start sets the coins per goal from the stage kind, with the same
 * table as ResultBonusCoin, and Update shows the goal count times that rate every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultCoin : MonoBehaviour {

    Text text;
    int coinPerGoal;

    // Use this for initialization

   

    void Start () {
        text = GetComponent<Text>();

        // For example, 12 goals on stage 5 show 84. An unknown stage kind leaves the rate at 0, so
        // the text reads 0.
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

    }
	
	// Update is called once per frame
	void Update () {
        text.text = (hDataManager.getInstance.iGoalCount * coinPerGoal).ToString();
    }
}
