/*
 * Fills a multiplayer result panel from hDataManager and the scene's GoalInCheck score. Awake
 * counts the match, plus a win, once and saves. Each enable and Start then rebuild the player's
 * row, the opponent's row with the coin and bonus texts, and the choice between a retry and a find
 * button. Every outcome test compares iEnemyScore with _score.Score, so equal scores count as
 * neither side winning. The button choice may send an exit message through hNetworkMessage and
 * clear the shared rematch flags, and each display sets bIsPopup.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultPanel_m : MonoBehaviour {
    /// <summary>
    /// Opponent-row objects, each read through GetComponent&lt;Image&gt; or
    /// GetComponent&lt;Text&gt;, so each must carry that component.
    /// </summary>
    public GameObject oppNationFlag;
    public GameObject oppName;
    public GameObject oppWinRate;
    public GameObject oppScore;
    /// <summary>
    /// Opponent upgrade icons, set from iOppBallUp, iOppRimUp and iOppBonusUp respectively.
    /// </summary>
    public GameObject oppBallUpIcon;
    public GameObject oppSizeUpIcon;
    public GameObject oppBonusUpIcon;
    /// <summary>
    /// Opponent badge; SettingOppInfo assigns it only when one side is strictly ahead, so on a tie
    /// it keeps its previous sprite.
    /// </summary>
    public GameObject oppScoreWin;


    /// <summary>
    /// Player-row objects that SettingMyInfo fills: name, score and win rate as Text, the badge as
    /// Image.
    /// </summary>
    public GameObject myWinRate;
    public GameObject myName;
    public GameObject myScore;
    public GameObject myBallUpIcon;
    public GameObject mySizeUpIcon;
    public GameObject myBonusUpIcon;
    /// <summary>
    /// Player badge; SettingMyInfo always assigns it, choosing the win sprite only on a strict win.
    /// </summary>
    public GameObject myScoreWin;

    /// <summary>
    /// Filled by SettingOppInfo from literal strings chosen per outcome, stage and level, not from
    /// computed amounts.
    /// </summary>
    public GameObject GetCoinText;
    public GameObject getBonusText;

    /// <summary>
    /// After SetRetryFindBt exactly one of these two is active, since every path through it
    /// activates one and deactivates the other.
    /// </summary>
    public GameObject RetryBt;
    public GameObject FindBt;

    /// <summary>
    /// Found in Awake; a GoalInCheck must exist in the scene when this panel wakes, because every
    /// method reads _score.Score.
    /// </summary>
    private GoalInCheck _score;


    /// <summary>
    /// Awake runs once per object, so the match is counted and saved only once even if the panel is
    /// disabled and re-enabled. It runs before OnEnable, so the win rate shown already includes
    /// this match.
    /// </summary>
    void Awake ()
    {
        _score = FindObjectOfType<GoalInCheck>();
        // Only a strictly higher own score counts as a win; a tie raises only the total. Example:
        // 3 wins in 5 matches, then a win here, gives 4 of 6.
        ++hDataManager.getInstance.iMultiTotalCount;
        if (hDataManager.getInstance.iEnemyScore < _score.Score)
        {
            ++hDataManager.getInstance.iMultiPlayWinCount;
        }

        // Persists the updated counters before any UI is built.
        hDataManager.getInstance.SaveData();

    }
	
	/// <summary>
	/// On first activation Unity calls OnEnable before Start, so these three setups run twice then;
	/// later re-enables run only OnEnable.
	/// </summary>
	void Start () {
        SettingMyInfo();
        SettingOppInfo();
        SetRetryFindBt();
        // Set after the buttons are chosen, on every display; this class never sets it back to
        // false.
        hDataManager.getInstance.bIsPopup = true;
    }


    /// <summary>
    /// Rebuilds on every re-enable, so a reused panel shows the current hDataManager values and
    /// score.
    /// </summary>
    void OnEnable()
    {
        SettingMyInfo();
        SettingOppInfo();
        SetRetryFindBt();

        hDataManager.getInstance.bIsPopup = true;
    }
    

    /// <summary>
    /// Fills the opponent row and, from the outcome, the coin and bonus texts. Each upgrade switch
    /// covers a fixed range; a level outside it leaves that icon's sprite as it was.
    /// </summary>
    void SettingOppInfo()
    {
       
        // The flag sprite is named after the opponent's nation string. When no such sprite exists,
        // Resources.Load returns null and the "none" sprite is loaded instead.
        Sprite sp = Resources.Load<Sprite>("UI/etc/middle/" + hDataManager.getInstance.sOppNation);

        if (sp == null)
        {
            sp = Resources.Load<Sprite>("UI/etc/middle/" + "none");
        }

        // If the "none" sprite is also missing, null is assigned.
        oppNationFlag.GetComponent<Image>().sprite = sp;

        // The opponent's score comes from hDataManager, while the player's own score comes from
        // GoalInCheck.
        oppName.GetComponent<Text>().text = hDataManager.getInstance.sOppName;
        oppScore.GetComponent<Text>().text = hDataManager.getInstance.iEnemyScore.ToString();
        // Ball levels 0–2 map to their lv sprites and level 3 to the max sprite.
        switch (hDataManager.getInstance.iOppBallUp) {
            case 0:
                oppBallUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_ball_lv0");
                break;
            case 1:
                oppBallUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_ball_lv1");
                break;
            case 2:
                oppBallUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_ball_lv2");
                break;
            case 3:
                oppBallUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_ball_max");
                break;
        }

        // Same 0–3 rim level that OppRimTexture uses to pick the opponent rim's texture and scale.
        switch (hDataManager.getInstance.iOppRimUp)
        {
            case 0:
                oppSizeUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_size_lv0");
                break;
            case 1:
                oppSizeUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_size_lv1");
                break;
            case 2:
                oppSizeUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_size_lv2");
                break;
            case 3:
                oppSizeUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_size_max");
                break;
        }

        // Bonus levels run 0–5, with 5 shown as the max sprite.
        switch (hDataManager.getInstance.iOppBonusUp)
        {
            case 0:
                oppBonusUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_lv0");
                break;
            case 1:
                oppBonusUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_lv1");
                break;
            case 2:
                oppBonusUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_lv2");
                break;
            case 3:
                oppBonusUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_lv3");
                break;
            case 4:
                oppBonusUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_lv4");
                break;
            case 5:
                oppBonusUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_max");
                break;
        }


        // Opponent strictly ahead: the opponent gets the win badge, and the texts read 0 and +0.
        if (hDataManager.getInstance.iEnemyScore > _score.Score)
        {
            oppScoreWin.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/2_result/result_multi_win");
            // SetNativeSize resizes the Image to the sprite just assigned, so the badge's rect
            // follows whichever sprite was chosen.
            oppScoreWin.GetComponent<Image>().SetNativeSize();
            GetCoinText.GetComponent<Text>().text = "0";
            getBonusText.GetComponent<Text>().text = "+0";
        }
        else if (hDataManager.getInstance.iEnemyScore < _score.Score)
        {
            // Player strictly ahead: the opponent gets the plain score badge, and the texts show
            // the stage payout below.
            oppScoreWin.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/2_result/result_multi_score");
            oppScoreWin.GetComponent<Image>().SetNativeSize();

            //코인
            if(hDataManager.getInstance.iStageKind == 1)
            {
                // Each stage kind 1–6 has a base amount, doubled with its bonus while bIsEventTime
                // is set. The bonus is picked by iBonusCoinUP 0–5; through stage 5 it is 0, 5, 7,
                // 10, 13 or 15 percent of the base. Example: stage 1, level 1 shows 1,000 and +50
                // normally, 2,000 and +100 during the event. A stage kind outside 1–6 leaves both
                // texts unchanged.
                if (hDataManager.getInstance.bIsEventTime)
                {
                    GetCoinText.GetComponent<Text>().text = "2,000";
                    // A level outside 0–5 leaves the bonus text unchanged.
                    if (hDataManager.getInstance.iBonusCoinUP == 0)
                    {
                        getBonusText.GetComponent<Text>().text = "+0";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 1)
                    {
                        getBonusText.GetComponent<Text>().text = "+100";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                    {
                        getBonusText.GetComponent<Text>().text = "+140";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                    {
                        getBonusText.GetComponent<Text>().text = "+200";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                    {
                        getBonusText.GetComponent<Text>().text = "+260";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                    {
                        getBonusText.GetComponent<Text>().text = "+300";
                    }
                }
                else
                {
                    GetCoinText.GetComponent<Text>().text = "1,000";
                    if (hDataManager.getInstance.iBonusCoinUP == 0)
                    {
                        getBonusText.GetComponent<Text>().text = "+0";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 1)
                    {
                        getBonusText.GetComponent<Text>().text = "+50";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                    {
                        getBonusText.GetComponent<Text>().text = "+70";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                    {
                        getBonusText.GetComponent<Text>().text = "+100";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                    {
                        getBonusText.GetComponent<Text>().text = "+130";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                    {
                        getBonusText.GetComponent<Text>().text = "+150";
                    }
                }
            }
            else if(hDataManager.getInstance.iStageKind == 2)
            {
                // Stage 2 amounts are twice stage 1's at every level. Example: event, level 4
                // shows 4,000 and +520 against stage 1's 2,000 and +260.
                if (hDataManager.getInstance.bIsEventTime)
                {
                    GetCoinText.GetComponent<Text>().text = "4,000";
                    if (hDataManager.getInstance.iBonusCoinUP == 0)
                    {
                        getBonusText.GetComponent<Text>().text = "+0";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 1)
                    {
                        getBonusText.GetComponent<Text>().text = "+200";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                    {
                        getBonusText.GetComponent<Text>().text = "+280";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                    {
                        getBonusText.GetComponent<Text>().text = "+400";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                    {
                        getBonusText.GetComponent<Text>().text = "+520";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                    {
                        getBonusText.GetComponent<Text>().text = "+600";
                    }
                }
                else
                {
                    GetCoinText.GetComponent<Text>().text = "2,000";
                    if (hDataManager.getInstance.iBonusCoinUP == 0)
                    {
                        getBonusText.GetComponent<Text>().text = "+0";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 1)
                    {
                        getBonusText.GetComponent<Text>().text = "+100";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                    {
                        getBonusText.GetComponent<Text>().text = "+140";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                    {
                        getBonusText.GetComponent<Text>().text = "+200";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                    {
                        getBonusText.GetComponent<Text>().text = "+260";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                    {
                        getBonusText.GetComponent<Text>().text = "+300";
                    }

                }
            }
            else if(hDataManager.getInstance.iStageKind == 3)
            {
                // Stage 3 is five times stage 2. From here on, each level is ten times the one
                // before, but stage 6's bonus is stage 5's, as MultiManager pays it.
                if (hDataManager.getInstance.bIsEventTime)
                {
                    GetCoinText.GetComponent<Text>().text = "20,000";
                    if (hDataManager.getInstance.iBonusCoinUP == 0)
                    {
                        getBonusText.GetComponent<Text>().text = "+0";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 1)
                    {
                        getBonusText.GetComponent<Text>().text = "+1000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                    {
                        getBonusText.GetComponent<Text>().text = "+1400";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                    {
                        getBonusText.GetComponent<Text>().text = "+2000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                    {
                        getBonusText.GetComponent<Text>().text = "+2600";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                    {
                        getBonusText.GetComponent<Text>().text = "+3000";
                    }
                }
                else
                {
                    GetCoinText.GetComponent<Text>().text = "10,000";
                    if (hDataManager.getInstance.iBonusCoinUP == 0)
                    {
                        getBonusText.GetComponent<Text>().text = "+0";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 1)
                    {
                        getBonusText.GetComponent<Text>().text = "+500";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                    {
                        getBonusText.GetComponent<Text>().text = "+700";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                    {
                        getBonusText.GetComponent<Text>().text = "+1000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                    {
                        getBonusText.GetComponent<Text>().text = "+1300";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                    {
                        getBonusText.GetComponent<Text>().text = "+1500";
                    }
                }
            }
            else if(hDataManager.getInstance.iStageKind == 4)
            {
                // Example: stage 4 without the event at level 5 shows 100,000 and +15000, 15
                // percent of the base.
                if (hDataManager.getInstance.bIsEventTime)
                {
                    GetCoinText.GetComponent<Text>().text = "200,000";
                    if (hDataManager.getInstance.iBonusCoinUP == 0)
                    {
                        getBonusText.GetComponent<Text>().text = "+0";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 1)
                    {
                        // Base strings carry thousands separators and bonus strings do not, since
                        // both are typed literally.
                        getBonusText.GetComponent<Text>().text = "+10000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                    {
                        getBonusText.GetComponent<Text>().text = "+14000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                    {
                        getBonusText.GetComponent<Text>().text = "+20000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                    {
                        getBonusText.GetComponent<Text>().text = "+26000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                    {
                        getBonusText.GetComponent<Text>().text = "+30000";
                    }
                }
                else
                {
                    GetCoinText.GetComponent<Text>().text = "100,000";
                    if (hDataManager.getInstance.iBonusCoinUP == 0)
                    {
                        getBonusText.GetComponent<Text>().text = "+0";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 1)
                    {
                        getBonusText.GetComponent<Text>().text = "+5000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                    {
                        getBonusText.GetComponent<Text>().text = "+7000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                    {
                        getBonusText.GetComponent<Text>().text = "+10000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                    {
                        getBonusText.GetComponent<Text>().text = "+13000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                    {
                        getBonusText.GetComponent<Text>().text = "+15000";
                    }

                }
            }
            else if(hDataManager.getInstance.iStageKind == 5)
            {
                if (hDataManager.getInstance.bIsEventTime)
                {
                    GetCoinText.GetComponent<Text>().text = "2,000,000";
                    if (hDataManager.getInstance.iBonusCoinUP == 0)
                    {
                        getBonusText.GetComponent<Text>().text = "+0";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 1)
                    {
                        getBonusText.GetComponent<Text>().text = "+100000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                    {
                        getBonusText.GetComponent<Text>().text = "+140000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                    {
                        getBonusText.GetComponent<Text>().text = "+200000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                    {
                        getBonusText.GetComponent<Text>().text = "+260000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                    {
                        getBonusText.GetComponent<Text>().text = "+300000";
                    }
                }
                else
                {
                    GetCoinText.GetComponent<Text>().text = "1,000,000";
                    if (hDataManager.getInstance.iBonusCoinUP == 0)
                    {
                        getBonusText.GetComponent<Text>().text = "+0";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 1)
                    {
                        getBonusText.GetComponent<Text>().text = "+50000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                    {
                        getBonusText.GetComponent<Text>().text = "+70000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                    {
                        getBonusText.GetComponent<Text>().text = "+100000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                    {
                        getBonusText.GetComponent<Text>().text = "+130000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                    {
                        getBonusText.GetComponent<Text>().text = "+150000";
                    }
                }
            }
            else if(hDataManager.getInstance.iStageKind == 6)
            {
                if (hDataManager.getInstance.bIsEventTime)
                {
                    // Example: stage 6 event at level 4 shows 20,000,000 and +260000, the same
                    // bonus text as stage 5 event at level 4.
                    GetCoinText.GetComponent<Text>().text = "20,000,000";
                    if (hDataManager.getInstance.iBonusCoinUP == 0)
                    {
                        getBonusText.GetComponent<Text>().text = "+0";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 1)
                    {
                        getBonusText.GetComponent<Text>().text = "+100000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                    {
                        getBonusText.GetComponent<Text>().text = "+140000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                    {
                        getBonusText.GetComponent<Text>().text = "+200000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                    {
                        getBonusText.GetComponent<Text>().text = "+260000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                    {
                        getBonusText.GetComponent<Text>().text = "+300000";
                    }
                }
                else
                {
                    GetCoinText.GetComponent<Text>().text = "10,000,000";
                    if (hDataManager.getInstance.iBonusCoinUP == 0)
                    {
                        getBonusText.GetComponent<Text>().text = "+0";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 1)
                    {
                        getBonusText.GetComponent<Text>().text = "+50000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                    {
                        getBonusText.GetComponent<Text>().text = "+70000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                    {
                        getBonusText.GetComponent<Text>().text = "+100000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                    {
                        getBonusText.GetComponent<Text>().text = "+130000";
                    }
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                    {
                        getBonusText.GetComponent<Text>().text = "+150000";
                    }

                }
            }
           
        }
        else
        {
            // Equal scores land here. Each stage shows half its non-event win base with +0: 500,
            // 1,000, 5,000, 50,000, 500,000 or 5,000,000 for stages 1–6.
            if (hDataManager.getInstance.iStageKind == 1)
            {

                GetCoinText.GetComponent<Text>().text = "500";
                getBonusText.GetComponent<Text>().text = "+0";

            }
            else if (hDataManager.getInstance.iStageKind == 2)
            {
                GetCoinText.GetComponent<Text>().text = "1,000";
                getBonusText.GetComponent<Text>().text = "+0";

            }
            else if (hDataManager.getInstance.iStageKind == 3)
            {

                GetCoinText.GetComponent<Text>().text = "5,000";
                getBonusText.GetComponent<Text>().text = "+0";

            }
            else if (hDataManager.getInstance.iStageKind == 4)
            {

                GetCoinText.GetComponent<Text>().text = "50,000";
                getBonusText.GetComponent<Text>().text = "+0";

            }
            else if (hDataManager.getInstance.iStageKind == 5)
            {

                GetCoinText.GetComponent<Text>().text = "500,000";
                getBonusText.GetComponent<Text>().text = "+0";

            }
            else if (hDataManager.getInstance.iStageKind == 6)
            {

                GetCoinText.GetComponent<Text>().text = "5,000,000";
                getBonusText.GetComponent<Text>().text = "+0";

            }
        }

        

        // The stored opponent rate is shown as is, with a percent sign appended; no rounding
        // happens here.
        oppWinRate.GetComponent<Text>().text = hDataManager.getInstance.iOppMultiWinRate+"%";

    }

    /// <summary>
    /// Fills the player row. The badge mirrors the opponent's logic, but a tie here shows the plain
    /// score sprite rather than leaving the old one.
    /// </summary>
    void SettingMyInfo()
    {
        myName.GetComponent<Text>().text = hDataManager.getInstance.sMyName;
        myScore.GetComponent<Text>().text = _score.Score.ToString();
        // Same strict comparison as the win count in Awake, so the badge and the win counter
        // agree.
        if (hDataManager.getInstance.iEnemyScore < _score.Score)
        {
            myScoreWin.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/2_result/result_multi_win");
            myScoreWin.GetComponent<Image>().SetNativeSize();
        }
        else
        {
            myScoreWin.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/2_result/result_multi_score");
            myScoreWin.GetComponent<Image>().SetNativeSize();
        }

        // Float division times 100, then truncated by the int cast. Example: 2 wins in 3 matches
        // gives 66.66… and shows 66%. The total was raised in Awake, so it is at least 1 here
        // whenever it started non-negative.
        int myWinRatePercent = (int)((((float)hDataManager.getInstance.iMultiPlayWinCount) / ((float)hDataManager.getInstance.iMultiTotalCount))*100);

        myWinRate.GetComponent<Text>().text = myWinRatePercent + "%";
    }

    /// <summary>
    /// Chooses between offering a rematch (RetryBt) and a new search (FindBt). A loss with too few
    /// coins for the current stage ends the session at once; otherwise the MultiManager state
    /// decides.
    /// </summary>
    public void SetRetryFindBt()
    {
        // Only a strict loss checks coins; a win or tie goes straight to the MultiManager check.
        if (hDataManager.getInstance.iEnemyScore > _score.Score)
        {
            // break is reached only when the coins suffice, and a stage kind outside 1–6 matches
            // no case; both fall through to the MultiManager check.
            switch (hDataManager.getInstance.iStageKind)
            {
                case 1:
                    // The thresholds per stage (500, 1,000, 5,000, 50,000, 500,000, 5,000,000)
                    // equal the tie amounts shown in SettingOppInfo. Example: stage 3 with 4,999
                    // coins takes this branch.
                    if(hDataManager.getInstance.iCoin< 500)
                    {
                        // Both rematch flags are cleared, an exit message is sent, and the return
                        // skips the MultiManager check so it cannot re-enable RetryBt.
                        hDataManager.getInstance.bRecvReMatch = false;
                        hDataManager.getInstance.bSendReMatch = false;

                        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_EXIT, 0);
                        FindBt.gameObject.SetActive(true);
                        RetryBt.gameObject.SetActive(false);
                        return; }
                        break;
                case 2:
                    if (hDataManager.getInstance.iCoin < 1000)
                    {
                        hDataManager.getInstance.bRecvReMatch = false;
                        hDataManager.getInstance.bSendReMatch = false;
                        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_EXIT, 0);
                        FindBt.gameObject.SetActive(true);
                        RetryBt.gameObject.SetActive(false);
                        return;
                    }
                    break;
                case 3:
                    if (hDataManager.getInstance.iCoin < 5000)
                    {
                        hDataManager.getInstance.bRecvReMatch = false;
                        hDataManager.getInstance.bSendReMatch = false;
                        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_EXIT, 0);
                        FindBt.gameObject.SetActive(true);
                        RetryBt.gameObject.SetActive(false);
                        return;
                    }
                    break;
                case 4:
                    if (hDataManager.getInstance.iCoin < 50000)
                    {
                        hDataManager.getInstance.bRecvReMatch = false;
                        hDataManager.getInstance.bSendReMatch = false;
                        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_EXIT, 0);
                        FindBt.gameObject.SetActive(true);
                        RetryBt.gameObject.SetActive(false);
                        return;
                    }
                    break;
                case 5:
                    if (hDataManager.getInstance.iCoin < 500000)
                    {
                        hDataManager.getInstance.bRecvReMatch = false;
                        hDataManager.getInstance.bSendReMatch = false;
                        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_EXIT, 0);
                        FindBt.gameObject.SetActive(true);
                        RetryBt.gameObject.SetActive(false);
                        return;
                    }
                    break;
                case 6:
                    if (hDataManager.getInstance.iCoin < 5000000)
                    {
                        hDataManager.getInstance.bRecvReMatch = false;
                        hDataManager.getInstance.bSendReMatch = false;
                        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_EXIT, 0);
                        FindBt.gameObject.SetActive(true);
                        RetryBt.gameObject.SetActive(false);
                        return;
                    }
                    break;
            }
        }

        // FindObjectOfType returns null when no MultiManager is active in the scene; that case
        // ends the session below.
        MultiManager _multiManager = FindObjectOfType<MultiManager>();

        if (_multiManager != null)
        {

            // When the opponent has left or the match was against AI, the rematch flags are
            // cleared and only FindBt is offered. Unlike the other FindBt paths, no exit message
            // is sent here.
            if (_multiManager._isOppExit || hDataManager.getInstance.bIsAI)
            {
                hDataManager.getInstance.bRecvReMatch = false;
                hDataManager.getInstance.bSendReMatch = false;
                FindBt.gameObject.SetActive(true);
                RetryBt.gameObject.SetActive(false);
            }
            else
            {
                // RetryBt is shown only when a MultiManager exists, the opponent is still present,
                // the match is not AI, and any coin check passed.
                FindBt.gameObject.SetActive(false);
                RetryBt.gameObject.SetActive(true);
            }

        }
        else
        {
            // Without a MultiManager the session is ended with an exit message; the rematch flags
            // are left as they are.
            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_EXIT, 0);
            FindBt.gameObject.SetActive(true);
            RetryBt.gameObject.SetActive(false);
        }

    }

}
