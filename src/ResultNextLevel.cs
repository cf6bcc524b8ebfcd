/*
 * Each time its object is enabled, fills a text with a coin amount based on the stage level, but
 * only once the round time has run out.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultNextLevel : MonoBehaviour {

    public GameObject LevelText;
    Text text;

    // Use this for initialization
    void Start () {
        
	}

    private void OnEnable() // 패널이 먼저 시작한 후에 텍스트 초기화 시켜준다.
    {
        // OnEnable runs before Start and again on every re-enable, so the Text is looked up here.
        // If more than 0.01 seconds remain, the text is left as it was.
        text = LevelText.GetComponent<Text>();
        if (hDataManager.getInstance.fLeftTime <= 0.01f)
        {
            // Below the purpose score, the amount for the current level is used. Example: level 8
            // falls to the default case and gives (8 − 6) × 60 + 280 = 400.
            if (hDataManager.getInstance.iPurposeScore > FindObjectOfType<GoalInCheck>().Score) // 골핀 점수와 슛쏘기 점수를 넘겼는지
            {
                int setCoin = 0;

                switch (hDataManager.getInstance.iStageLevel)
                {
                    case 1:
                        setCoin = 30;
                        break;

                    case 2:
                        setCoin = 65;
                        break;
                    case 3:
                        setCoin = 120;
                        break;
                    case 4:
                        setCoin = 160;
                        break;
                    case 5:
                        setCoin = 220;
                        break;
                    case 6:
                        setCoin = 280;
                        break;
                    default:
                        setCoin = (hDataManager.getInstance.iStageLevel - 6)*60 + 280;
                        break;
                }

                text.text = setCoin.ToString();


            }
            else
            {
                // At or above the purpose score, the table is shifted one level up. So level 5
                // gives 280, and level 8 gives 280 + (8 − 5) × 60 = 460.
                int setCoin = 0;
                switch (hDataManager.getInstance.iStageLevel)
                {
                    case 1:
                        setCoin = 65;
                        break;
                    case 2:
                        setCoin = 120;
                        break;
                    case 3:
                        setCoin = 160;
                        break;
                    case 4:
                        setCoin = 220;
                        break;
                    case 5:
                        setCoin = 280;
                        break;
                    default:
                        setCoin = (280) + (hDataManager.getInstance.iStageLevel - 5) * 60;
                        break;
                }
                text.text = setCoin.ToString();
            }
        }
    }
}
