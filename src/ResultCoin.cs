using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows base coins earned: goals times the stage's coin rate.
/// </summary>
public class ResultCoin : MonoBehaviour {

    Text text;
    int coinBonus;

    // Use this for initialization

   

    void Start () {
        text = GetComponent<Text>();

        switch (hDataManager.getInstance.iStageKind)
        {
            case 1:
                coinBonus = 2;
                break;
            case 2:
                coinBonus = 3;
                break;
            case 3:
                coinBonus = 4;
                break;
            case 4:
                coinBonus = 5;
                break;
            case 5:
                coinBonus = 7;
                break;
            case 6:
                coinBonus = 10;
                break;
        }

    }
	
	// Update is called once per frame
	void Update () {
        // Recomputed every frame so it follows the goal count, e.g. 12 goals at stage 3 shows 48.
        text.text = (hDataManager.getInstance.iGoalCount * coinBonus).ToString();
    }
}
