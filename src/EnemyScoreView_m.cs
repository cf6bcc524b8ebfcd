/*
 * Shows the opponent's score as a three-digit number and, when the shared data manager marks the
 * match as against AI, raises that score on a timed random loop. Start picks a per-stage delay and
 * launches StartAI, which after three seconds starts AIScoreCheck. Each check waits that delay,
 * rolls for a basket worth 2 or 3 points, and restarts itself while at least 1.1 seconds remain.
 * The score lives in hDataManager, so NativeAddScore, the AI loop and Update's redraw all share
 * it, and the GoalInCheck found in Awake supplies the player's score for comparison.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EnemyScoreView_m : MonoBehaviour {

    Text text;
    /// <summary>
    /// Located in Awake and read only by the stage 4 to 6 catch-up rules in AIScoreCheck.
    /// </summary>
    GoalInCheck _score;

    /// <summary>
    /// Seconds AIScoreCheck waits before each roll; set once in Start, so a lower value means more
    /// frequent attempts.
    /// </summary>
    float AICheckTimer;

    // Use this for initialization
    void Awake()
    {
        text = GetComponent<Text>();
        _score = FindObjectOfType<GoalInCheck>();
    }
    void Start()
    {
        // D3 pads to at least three digits, so 7 shows as 007 and 1234 stays 1234.
        text.text = string.Format("{0:D3}" ,hDataManager.getInstance.iEnemyScore);

        AICheckTimer = 0.8f;
        // Random.Range with int arguments excludes the upper bound, so each case draws 1 or 2 with
        // even odds; stage 2 thus waits 0.8 or 0.7 seconds, stage 6 always 0.5, and any other
        // stage keeps the 0.8 set above.
        switch (hDataManager.getInstance.iStageKind)
        {
            case 1:
                {
                    int i = Random.Range(1, 3);
                    if (i == 1)
                    {
                        AICheckTimer = 0.8f;
                    }
                    else
                    {
                        AICheckTimer = 0.8f;
                    }
                    break;
                }
            case 2:
                {
                    int i = Random.Range(1, 3);
                    if (i == 1)
                    {
                        AICheckTimer = 0.8f;
                    }
                    else
                    {
                        AICheckTimer = 0.7f;
                    }
                    break;
                }
            case 3:
                {
                    int i = Random.Range(1, 3);
                    if (i == 1)
                    {
                        AICheckTimer = 0.7f;
                    }
                    else
                    {
                        AICheckTimer = 0.7f;
                    }
                    break;
                }
            case 4:
                {
                    int i = Random.Range(1, 3);
                    if (i == 1)
                    {
                        AICheckTimer = 0.7f;
                    }
                    else
                    {
                        AICheckTimer = 0.6f;
                    }
                    break;
                }
            case 5:
                {
                    int i = Random.Range(1, 3);
                    if (i == 1)
                    {
                        AICheckTimer = 0.6f;
                    }
                    else
                    {
                        AICheckTimer = 0.6f;
                    }
                    break;
                }
            case 6:
                {
                    int i = Random.Range(1, 3);
                    if (i == 1)
                    {
                        AICheckTimer = 0.5f;
                    }
                    else
                    {
                        AICheckTimer = 0.5f;
                    }
                    break;
                }

        }

        if (hDataManager.getInstance.bIsAI == true)
        {
            // Started by name, so it can also be stopped by name with StopCoroutine.
            StartCoroutine("StartAI");
        }
    }

    void Update()
    {
        text.text = string.Format("{0:D3}", hDataManager.getInstance.iEnemyScore);
    }

    /// <summary>
    /// Adds the parsed value to the shared enemy score; a string that is not an integer makes
    /// int.Parse throw and leaves the score unchanged. The next Update shows the result.
    /// </summary>
    public void NativeAddScore(string scoreNum)
    {
        hDataManager.getInstance.iEnemyScore += int.Parse(scoreNum);
    }

    IEnumerator AIScoreCheck()
    {
        yield return new WaitForSeconds(AICheckTimer);

        int SuccessProb = 0;
        int TwoPointProb = 0;

        int CheckProb = 0;

        // During the first three total rounds the AI uses a fixed 40 percent hit chance and 90
        // percent two-pointer chance, whatever the stage.
        if (hDataManager.getInstance.iMultiTotalCount <= 3) //처음에는 핸디캡
        {
            SuccessProb = 40;
            TwoPointProb = 90;

            CheckProb = Random.Range(1, 101);
            if (CheckProb <= SuccessProb)
            {
                CheckProb = Random.Range(1, 101);
                if (CheckProb <= 90)
                {
                    hDataManager.getInstance.iEnemyScore += 2;
                }
                else
                {
                    hDataManager.getInstance.iEnemyScore += 3;
                }
            }
        }
        else
        {
            // Later rounds take both chances from the stage; from stage 4 the hit chance rises
            // when the player leads by ten or more, e.g. stage 5 with player 30 and enemy 20 gives
            // 30 - 10 >= 20, so 70 percent.
            switch (hDataManager.getInstance.iStageKind)
            {
                case 1:
                    SuccessProb = 50;
                    TwoPointProb = 80;
                    break;
                case 2:
                    SuccessProb = 50;
                    TwoPointProb = 70;
                    break;
                case 3:
                    SuccessProb = 60;
                    TwoPointProb = 60;
                    break;
                case 4:
                    SuccessProb = 60;
                    if (_score.Score - 10 >= hDataManager.getInstance.iEnemyScore)
                    {
                        SuccessProb += 5;
                    }
                    TwoPointProb = 50;
                    break;
                case 5:
                    SuccessProb = 60;
                    if (_score.Score - 10 >= hDataManager.getInstance.iEnemyScore)
                    {
                        SuccessProb += 10;
                    }
                    TwoPointProb  = 40;
                    break;
                case 6:
                    SuccessProb = 65;
                    if (_score.Score - 10 >= hDataManager.getInstance.iEnemyScore)
                    {
                        SuccessProb += 20;
                    }
                    TwoPointProb = 40;
                    break;

                default:
                    SuccessProb = 50;
                    TwoPointProb = 90;
                    break;
            }

            // Two rolls of 1 to 100: the first hits when at or below SuccessProb, the second
            // awards 2 points when at or below TwoPointProb and 3 otherwise. With 60 and 40, a hit
            // is a two-pointer 40 percent of the time.
            CheckProb = Random.Range(1, 101);
            if (CheckProb <= SuccessProb)
            {
                CheckProb = Random.Range(1, 101);
                if (CheckProb <= TwoPointProb)
                {
                    hDataManager.getInstance.iEnemyScore += 2;
                }
                else
                {
                    hDataManager.getInstance.iEnemyScore += 3;
                }
            }
        }

        // The loop ends once less than 1.1 seconds remain; each pass starts a fresh coroutine
        // rather than looping inside one.
        if (hDataManager.getInstance.fLeftTime >= 1.1f)
        {
            StartCoroutine("AIScoreCheck");
        }
    }

    /// <summary>
    /// Waits three seconds, then checks bIsAI again so a change during the wait keeps the loop from
    /// starting.
    /// </summary>
    public IEnumerator StartAI()
    {
        yield return new WaitForSeconds(3.0f);
        if (hDataManager.getInstance.bIsAI == true)
        {
            StartCoroutine("AIScoreCheck");
        }
    }

}
