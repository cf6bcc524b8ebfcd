/*
 * Runs the result and timing side of a two-player match scene, reading and writing shared state
 * through the hDataManager singleton. Awake places the stage prefab chosen by iStageKind, saves an
 * incremented iReviewCount and zeroes iEnemyScore, and Start resets the rematch flags and the
 * clock. Update counts fLeftTime down while bTimeCountStart is set, ticks once per second below
 * ten, and at zero opens the time-out panel. ResultSet then freezes time and shows the result
 * panel. The result button handlers compare the GoalInCheck score with iEnemyScore, credit coins
 * to iCoin, send MSG_EXIT or MSG_RETRY through hNetworkMessage, restore Time.timeScale and load
 * the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Needs an AudioSource on the same GameObject: Awake caches it, and Update plays the tick and end
/// clips through it whenever bIsSound is on.
/// </summary>
public class MultiManager : MonoBehaviour {
    /// <summary>
    /// Shown by ResultSet and never hidden in this class; the coin results come from the button
    /// handlers further down.
    /// </summary>
    public GameObject ResultPanel_m;
    /// <summary>
    /// Six stage prefabs matched to iStageKind 1 to 6. Awake clones exactly one of them and falls
    /// back to stage_five for any other value.
    /// </summary>
    public GameObject stage_one;
    public GameObject stage_two;
    public GameObject stage_three;
    public GameObject stage_four;
    public GameObject stage_five;
    public GameObject stage_six;
    /// <summary>
    /// Must carry an AudioSource. Each handler loads the button clip into it again before Play, so
    /// it holds whichever clip was assigned last.
    /// </summary>
    public GameObject buttonSound;
    /// <summary>
    /// Shown by Update when the clock reaches zero and hidden again by ResultSet.
    /// </summary>
    public GameObject _TimeOutPanel;
    /// <summary>
    /// Must carry a TimeOutImg_m component; its ChangeStart is called on the same frame the
    /// time-out panel appears.
    /// </summary>
    public GameObject _TimeOutImg;
    /// <summary>
    /// Set in Awake to mirror bIsAI, so it is true in a match against the AI and false otherwise.
    /// It is public, so other components can read or change it.
    /// </summary>
    public bool _isOppExit;

    /// <summary>
    /// Cached once in Awake. Update swaps its clip between TimeCountSound and EndSound before each
    /// Play, so a new clip cuts off the one that was playing.
    /// </summary>
    private AudioSource _Audio;
    private AudioClip EndSound;
    private AudioClip TimeCountSound;
    /// <summary>
    /// Holds the whole-second value of fLeftTime from the previous counted frame, truncated by an
    /// int cast. Update compares it with the current whole second so the tick plays once per
    /// second, not once per frame.
    /// </summary>
    private int       TimeCount_Ten;

    /// <summary>
    /// Runs before Start, so the stage object exists and the enemy score is cleared before the
    /// first frame. It runs again on every load of this scene, including each rematch reload.
    /// </summary>
    void Awake()
    {
        // Reassigned from bIsAI on every load, so no value from an earlier match survives.
        if(hDataManager.getInstance.bIsAI)
            _isOppExit = true;
        else
            _isOppExit = false;

		// GetComponent returns null if this GameObject has no AudioSource, and the later Play
		// calls then throw.
		_Audio = GetComponent<AudioSource>();
		// Both clips are loaded once from a Resources folder; if a path does not resolve, Load
		// returns null and the matching Play has nothing to sound.
		EndSound = Resources.Load<AudioClip>("Audio/9");
        TimeCountSound = Resources.Load<AudioClip>("Audio/12");

        // Rises by one on each load of this scene, and SaveData persists it immediately.
        hDataManager.getInstance.iReviewCount++;
        hDataManager.getInstance.SaveData();
        // The result handlers compare the local GoalInCheck.Score against this value, so it must
        // start at zero for each match.
        hDataManager.getInstance.iEnemyScore = 0;

        
       // Each branch clones one prefab and places it at the world origin. Example: iStageKind 3
       // instantiates stage_three, while 0, 7 or any negative value falls through to the final
       // else and gets stage_five.
       if(hDataManager.getInstance.iStageKind == 1)
        {
            GameObject stage = GameObject.Instantiate(stage_one);
            stage.transform.position = new Vector3(0, 0, 0);
        }
        else if(hDataManager.getInstance.iStageKind == 2)
        {
            GameObject stage = GameObject.Instantiate(stage_two);
            stage.transform.position = new Vector3(0, 0, 0);
        }
        else if (hDataManager.getInstance.iStageKind == 3)
        {
            GameObject stage = GameObject.Instantiate(stage_three);
            stage.transform.position = new Vector3(0, 0, 0);
        }
        else if (hDataManager.getInstance.iStageKind == 4)
        {
            GameObject stage = GameObject.Instantiate(stage_four);
            stage.transform.position = new Vector3(0, 0, 0);
        }
        else if (hDataManager.getInstance.iStageKind == 5)
        {
            GameObject stage = GameObject.Instantiate(stage_five);
            stage.transform.position = new Vector3(0, 0, 0);
        }
        else if (hDataManager.getInstance.iStageKind == 6)
        {
            GameObject stage = GameObject.Instantiate(stage_six);
            stage.transform.position = new Vector3(0, 0, 0);
        }
        else
        {
            // Fallback for values outside 1 to 6. The payout and stake code below has no matching
            // fallback, so for such a value no coins are added or taken.
            GameObject stage = GameObject.Instantiate(stage_five);
            stage.transform.position = new Vector3(0, 0, 0);
        }
    }

 
	// Use this for initialization
	void Start () {
        // 11 is above any whole second that can pass the below-ten check. If counting starts with
        // fLeftTime already under 10, say 9.5, the first counted frame sees 11 != 9 and ticks at
        // once.
        TimeCount_Ten = 11;

        // Clearing both flags lets ResultRetryBt act again after a reload, since it returns early
        // while bSendReMatch is still true.
        hDataManager.getInstance.bSendReMatch = false;
        hDataManager.getInstance.bRecvReMatch = false;
        // Update counts only while this flag is true, and nothing in this class sets it back to
        // true, so the countdown stays idle until another component starts it.
        hDataManager.getInstance.bTimeCountStart = false;

        // Leftover time above one second is kept. A value of one or below, such as the zero or
        // slightly negative value a timed-out match leaves, is replaced by a fresh 45 seconds.
        if (hDataManager.getInstance.fLeftTime <= 1)
            hDataManager.getInstance.fLeftTime = 45;
        else
        {
        }

    }
	
	// Update is called once per frame
	void Update () {
	    // The decrement below is scaled by Time.deltaTime, so the Time.timeScale of 0 set in
	    // ResultSet also freezes the clock even if this flag is still true.
	    if(hDataManager.getInstance.bTimeCountStart)
        {
            // Removes the frame's scaled duration in seconds; at 60 frames per second that is
            // about 0.0167 per frame, reaching 0 from 45 after roughly 2700 frames.
            hDataManager.getInstance.fLeftTime -= 1.0f * Time.deltaTime;

            // Ticks on the first frame of each new whole second below ten. Example: a frame going
            // from 10.01 to 9.99 has TimeCount_Ten 10 and (int)9.99 = 9, so it plays; later frames
            // at 9.x match 9 and stay silent until 8.99. The cast truncates toward zero, so 0.5
            // and -0.2 both give 0.
            if(hDataManager.getInstance.fLeftTime < 10 && TimeCount_Ten != (int)hDataManager.getInstance.fLeftTime)
            {
                // The bIsSound setting gates every clip played in this class, here and in each
                // button handler.
                if(hDataManager.getInstance.bIsSound)
                {
                    _Audio.clip = TimeCountSound;
                    _Audio.Play();
                }
            }



            // Runs only once per countdown: clearing bTimeCountStart stops all later decrements,
            // so the panel, ChangeStart and the end sound do not repeat. fLeftTime is left at or
            // just below zero, which the next Start replaces with 45.
            if (hDataManager.getInstance.fLeftTime <= 0)
            {
                hDataManager.getInstance.bTimeCountStart = false;
                _TimeOutPanel.SetActive(true);
                // Throws if _TimeOutImg has no TimeOutImg_m component, and the end sound below is
                // then skipped.
                _TimeOutImg.GetComponent<TimeOutImg_m>().ChangeStart();

                if(hDataManager.getInstance.bIsSound)
                {
                    _Audio.clip = EndSound;
                    _Audio.Play();
                }
            }

            // Stored after both checks so the next frame compares against this frame's whole
            // second. It is updated on every counted frame, not only below ten.
            TimeCount_Ten = (int)hDataManager.getInstance.fLeftTime;
        }
    }

    /// <summary>
    /// Swaps the time-out panel for the result panel and freezes scaled time. Time.timeScale is
    /// global and persists across scene loads, which is why each handler path that loads a scene
    /// sets it back to 1 first.
    /// </summary>
    public void ResultSet()
    {
        _TimeOutPanel.SetActive(false);
        this.ResultPanel_m.gameObject.SetActive(true);

        Time.timeScale = 0;
    }

    /// <summary>
    /// Leaves the match for the main menu. It notifies the peer with MSG_EXIT first, then credits
    /// the payout for the final score, and only then restores time and loads Scene_MainMenu.
    /// </summary>
    public void ResultExitBt()
    {
        if (hDataManager.getInstance.bIsSound)
        {
            // The clip is loaded and assigned again on every press.
            buttonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/1");
            buttonSound.GetComponent<AudioSource>().Play();
        }
        // Sent before the score is read; both values after the message kind are 0.
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_EXIT, 0, 0);

        // FindObjectOfType returns null if there is no GoalInCheck in the scene, and reading Score
        // would then throw before any coins move. A loss, where curScore is below enemyscore,
        // matches neither branch and adds nothing.
        int curScore = GameObject.FindObjectOfType<GoalInCheck>().Score;
        int enemyscore = hDataManager.getInstance.iEnemyScore;
        // A win pays a base by stage, doubled during event time, plus a bonus chosen by
        // iBonusCoinUP 1 to 5; any other iBonusCoinUP adds no bonus. The normal bases for stages 1
        // to 6 are 1000, 2000, 10000, 100000, 1000000 and 10000000, and in each stage the event
        // total is exactly twice the normal total. Example: stage 3, no event, iBonusCoinUP 4 adds
        // 10000 + 1300 = 11300.
        if (curScore > enemyscore)
        {
            // Stage 1 bonuses are 5, 7, 10, 13 and 15 percent of the base: 50 to 150 normally, and
            // 100 to 300 on the event base of 2000.
            if (hDataManager.getInstance.iStageKind == 1)
            {
                // bIsEventTime is read when the button is pressed, so its value at that moment
                // decides the payout.
                if (hDataManager.getInstance.bIsEventTime) //EventTime.
                {
                    hDataManager.getInstance.iCoin += 2000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 100;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 140;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 200;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 260;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 300;
                }
                else
                {
                    hDataManager.getInstance.iCoin += 1000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 50;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 70;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 100;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 130;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 150;
                }
            }
            else if (hDataManager.getInstance.iStageKind == 2)
            {
                // Example: event time with iBonusCoinUP 2 gives 4000 + 280 = 4280; without the
                // event the same level gives 2000 + 140 = 2140.
                if (hDataManager.getInstance.bIsEventTime) //EventTime.
                {
                    hDataManager.getInstance.iCoin += 4000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 200;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 280;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 400;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 520;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 600;
                }
                else
                {
                    hDataManager.getInstance.iCoin += 2000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 100;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 140;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 200;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 260;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 300;
                }
            }
            else if (hDataManager.getInstance.iStageKind == 3)
            {
                // The event base is 20000 with bonuses of 1000 to 3000, again 5 to 15 percent.
                if (hDataManager.getInstance.bIsEventTime) //EventTime.
                {
                    hDataManager.getInstance.iCoin += 20000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 1000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 1400;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 2000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 2600;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 3000;
                }
                else
                {
                    hDataManager.getInstance.iCoin += 10000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 500;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 700;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 1000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 1300;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 1500;
                }
            }
            else if (hDataManager.getInstance.iStageKind == 4)
            {
                // Example: event time with iBonusCoinUP 5 adds 200000 + 30000 = 230000.
                if (hDataManager.getInstance.bIsEventTime) //EventTime.
                {
                    hDataManager.getInstance.iCoin += 200000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 10000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 14000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 20000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 26000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 30000;
                }
                else
                {
                    hDataManager.getInstance.iCoin += 100000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 5000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 7000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 10000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 13000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 15000;
                }
            }
            else if (hDataManager.getInstance.iStageKind == 5)
            {
                // Example: no event with iBonusCoinUP 1 adds 1000000 + 50000 = 1050000.
                if (hDataManager.getInstance.bIsEventTime) //EventTime.
                {
                    hDataManager.getInstance.iCoin += 2000000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 100000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 140000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 200000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 260000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 300000;
                }
                else
                {
                    hDataManager.getInstance.iCoin += 1000000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 50000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 70000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 100000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 130000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 150000;
                }
            }
            else if (hDataManager.getInstance.iStageKind == 6)
            {
                // Stage 6 bonuses use the same amounts as stage 5, 100000 to 300000 in the event
                // and 50000 to 150000 normally, so here they come to 0.5 to 1.5 percent of the
                // base. Example: event with iBonusCoinUP 3 adds 20000000 + 200000 = 20200000.
                if (hDataManager.getInstance.bIsEventTime) //EventTime.
                {
                    hDataManager.getInstance.iCoin += 20000000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 100000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 140000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 200000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 260000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 300000;
                }
                else
                {
                    // Example: no event with iBonusCoinUP 5 adds 10000000 + 150000 = 10150000.
                    hDataManager.getInstance.iCoin += 10000000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 50000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 70000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 100000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 130000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 150000;
                }
            }
        }
        else if (curScore == enemyscore)
        {
            // A draw returns exactly the stake that minusMultiPrice takes for the same stage,
            // which is half the normal win base: 500, 1000, 5000, 50000, 500000 or 5000000.
            // Neither the event doubling nor iBonusCoinUP applies.
            if (hDataManager.getInstance.iStageKind == 1)
                hDataManager.getInstance.iCoin += 500;
            else if (hDataManager.getInstance.iStageKind == 2)
                hDataManager.getInstance.iCoin += 1000;
            else if (hDataManager.getInstance.iStageKind == 3)
                hDataManager.getInstance.iCoin += 5000;
            else if (hDataManager.getInstance.iStageKind == 4)
                hDataManager.getInstance.iCoin += 50000;
            else if (hDataManager.getInstance.iStageKind == 5)
                hDataManager.getInstance.iCoin += 500000;
            else if (hDataManager.getInstance.iStageKind == 6)
                hDataManager.getInstance.iCoin += 5000000;
        }

        // Restores normal time before leaving, because ResultSet set it to 0 and that value would
        // otherwise carry into the main menu scene.
        Time.timeScale = 1;
        // Clears the shared popup flag before the next scene starts.
        hDataManager.getInstance.bIsPopup = false;
        SceneManager.LoadScene((int)SCENENUM.Scene_MainMenu);
    }

    /// <summary>
    /// A two-step rematch exchange. A press is ignored once this side has already asked. If the
    /// opponent's request has already arrived, the current result is settled, the next stake is
    /// taken and Scene_Multi reloads. Otherwise only MSG_RETRY is sent, and this match's result
    /// stays unpaid.
    /// </summary>
    public void ResultRetryBt()
    {
        if (hDataManager.getInstance.bSendReMatch)
            return;

        // Like the other handlers, this throws if the scene holds no GoalInCheck.
        int curScore = GameObject.FindObjectOfType<GoalInCheck>().Score;
        int enemyscore = hDataManager.getInstance.iEnemyScore;
        // A loser must still hold the stage stake to retry, because a loss pays nothing back.
        // Example: stage 2 with iCoin 900 returns silently before any sound or message, while 1000
        // proceeds. Winners and draws skip the check, and their payout is credited before the
        // stake is deducted. Stage values outside 1 to 6 pass unchecked.
        if(curScore < enemyscore)
        {
            if (hDataManager.getInstance.iStageKind == 1)
            {
                if (hDataManager.getInstance.iCoin < 500)
                    return;
            }
            else if (hDataManager.getInstance.iStageKind == 2)
            {
                if (hDataManager.getInstance.iCoin < 1000)
                    return;
            }
            else if (hDataManager.getInstance.iStageKind == 3)
            {
                if (hDataManager.getInstance.iCoin < 5000)
                    return;
            }
            else if (hDataManager.getInstance.iStageKind == 4)
            {
                if (hDataManager.getInstance.iCoin < 50000)
                    return;
            }
            else if (hDataManager.getInstance.iStageKind == 5)
            {
                if (hDataManager.getInstance.iCoin < 500000)
                    return;
            }
            else if (hDataManager.getInstance.iStageKind == 6)
            {
                if (hDataManager.getInstance.iCoin < 5000000)
                    return;
            }
        }


        if (hDataManager.getInstance.bIsSound)
        {
            buttonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/1");
            buttonSound.GetComponent<AudioSource>().Play();
        }

        // Cleared on both branches below, even on the one that stays in this scene.
        hDataManager.getInstance.bIsPopup = false;
        // Order matters: GetBettingMoney credits this match first, then minusMultiPrice deducts
        // the next stake. Example: a stage 1 loss with iCoin 500 passes the check above, gains 0,
        // and ends at 0.
        if (hDataManager.getInstance.bRecvReMatch)
        {
            GetBettingMoney();
            // Set before the message and the reload; the reloaded scene's Start clears it again.
            hDataManager.getInstance.bSendReMatch = true;
            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_RETRY, 0, 0);
            // Restored before LoadScene so the reloaded match runs; its Awake and Start then reset
            // the enemy score, the rematch flags and, if it ran out, the clock.
            Time.timeScale = 1;
            minusMultiPrice();
            UnityEngine.SceneManagement.SceneManager.LoadScene((int)SCENENUM.Scene_Multi);
        }
        else
        {
            //sendRematch.
            hDataManager.getInstance.bSendReMatch = true;
            // Only announces the request. bSendReMatch now blocks further presses, no coins move,
            // and time stays frozen at the timeScale of 0 set by ResultSet.
            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_RETRY, 0, 0);
        }
    }

    /// <summary>
    /// Credits the same win and draw amounts as ResultExitBt and ResultFindBt, with no sound,
    /// message or scene change. Each call adds the amount again; in this class ResultRetryBt is the
    /// only caller.
    /// </summary>
    public void GetBettingMoney()
    {
        int curScore = GameObject.FindObjectOfType<GoalInCheck>().Score;
        int enemyscore = hDataManager.getInstance.iEnemyScore;
        // A loss matches neither branch and adds nothing.
        if (curScore > enemyscore)
        {
            // Example: a stage 1 win during event time with iBonusCoinUP 3 adds 2000 + 200 = 2200.
            if (hDataManager.getInstance.iStageKind == 1)
            {
                if (hDataManager.getInstance.bIsEventTime) //EventTime.
                {
                    hDataManager.getInstance.iCoin += 2000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 100;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 140;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 200;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 260;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 300;
                }
                else
                {
                    hDataManager.getInstance.iCoin += 1000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 50;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 70;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 100;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 130;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 150;
                }
            }
            else if (hDataManager.getInstance.iStageKind == 2)
            {
                if (hDataManager.getInstance.bIsEventTime) //EventTime.
                {
                    hDataManager.getInstance.iCoin += 4000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 200;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 280;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 400;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 520;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 600;
                }
                else
                {
                    hDataManager.getInstance.iCoin += 2000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 100;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 140;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 200;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 260;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 300;
                }
            }
            else if (hDataManager.getInstance.iStageKind == 3)
            {
                if (hDataManager.getInstance.bIsEventTime) //EventTime.
                {
                    hDataManager.getInstance.iCoin += 20000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 1000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 1400;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 2000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 2600;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 3000;
                }
                else
                {
                    // With iBonusCoinUP 0, or any value above 5, a normal stage 3 win adds only
                    // the base of 10000.
                    hDataManager.getInstance.iCoin += 10000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 500;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 700;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 1000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 1300;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 1500;
                }
            }
            else if (hDataManager.getInstance.iStageKind == 4)
            {
                if (hDataManager.getInstance.bIsEventTime) //EventTime.
                {
                    hDataManager.getInstance.iCoin += 200000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 10000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 14000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 20000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 26000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 30000;
                }
                else
                {
                    // Example: iBonusCoinUP 2 adds 100000 + 7000 = 107000.
                    hDataManager.getInstance.iCoin += 100000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 5000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 7000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 10000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 13000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 15000;
                }
            }
            else if (hDataManager.getInstance.iStageKind == 5)
            {
                if (hDataManager.getInstance.bIsEventTime) //EventTime.
                {
                    // Example: iBonusCoinUP 4 adds 2000000 + 260000 = 2260000.
                    hDataManager.getInstance.iCoin += 2000000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 100000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 140000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 200000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 260000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 300000;
                }
                else
                {
                    hDataManager.getInstance.iCoin += 1000000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 50000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 70000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 100000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 130000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 150000;
                }
            }
            else if (hDataManager.getInstance.iStageKind == 6)
            {
                if (hDataManager.getInstance.bIsEventTime) //EventTime.
                {
                    // Example: iBonusCoinUP 5 adds 20000000 + 300000 = 20300000.
                    hDataManager.getInstance.iCoin += 20000000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 100000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 140000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 200000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 260000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 300000;
                }
                else
                {
                    hDataManager.getInstance.iCoin += 10000000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 50000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 70000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 100000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 130000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 150000;
                }
            }
        }
        else if (curScore == enemyscore)
        {
            // The draw refund equals the stake deducted afterwards by minusMultiPrice, so a draw
            // followed by a rematch leaves iCoin unchanged.
            if (hDataManager.getInstance.iStageKind == 1)
                hDataManager.getInstance.iCoin += 500;
            else if (hDataManager.getInstance.iStageKind == 2)
                hDataManager.getInstance.iCoin += 1000;
            else if (hDataManager.getInstance.iStageKind == 3)
                hDataManager.getInstance.iCoin += 5000;
            else if (hDataManager.getInstance.iStageKind == 4)
                hDataManager.getInstance.iCoin += 50000;
            else if (hDataManager.getInstance.iStageKind == 5)
                hDataManager.getInstance.iCoin += 500000;
            else if (hDataManager.getInstance.iStageKind == 6)
                hDataManager.getInstance.iCoin += 5000000;
        }
    }

    /// <summary>
    /// Takes the stake for the next match from iCoin. The amounts match the draw refunds and the
    /// retry check in ResultRetryBt, which is the only caller in this class. Any stage value
    /// outside 1 to 6 deducts nothing.
    /// </summary>
    void minusMultiPrice()
    {
        switch(hDataManager.getInstance.iStageKind)
        {
            case 1:      // bet on 500.
                hDataManager.getInstance.iCoin -= 500;
                break;
            case 2: //bet on 1000.
                hDataManager.getInstance.iCoin -= 1000;
                break;
            case 3: // bet on 5000.
                hDataManager.getInstance.iCoin -= 5000;
                break;
            case 4: // bet on 50000.
                hDataManager.getInstance.iCoin -= 50000;
                break;
            case 5: // bet on 500000.
                hDataManager.getInstance.iCoin -= 500000;
                break;
            case 6: // bet on 5000000.
                hDataManager.getInstance.iCoin -= 5000000;
                break;
            default:
                break;
        }
    }

    public void pauseGiveUp()
    {
    }

    /// <summary>
    /// Pays out and returns to the main menu like ResultExitBt, but sends MSG_EXIT after the payout
    /// rather than before it, and also sets the shared bMultiReStart flag.
    /// </summary>
    public void ResultFindBt()
    {

        if (hDataManager.getInstance.bIsSound)
        {
            buttonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/1");
            buttonSound.GetComponent<AudioSource>().Play();
        }

        // Throws if no GoalInCheck is in the scene; a loss adds nothing below.
        int curScore = GameObject.FindObjectOfType<GoalInCheck>().Score;
        int enemyscore = hDataManager.getInstance.iEnemyScore;
        if (curScore > enemyscore)
        {
            // Example: a stage 1 win with no event and iBonusCoinUP 2 adds 1000 + 70 = 1070.
            if (hDataManager.getInstance.iStageKind == 1)
            {
                if (hDataManager.getInstance.bIsEventTime) //EventTime.
                {
                    hDataManager.getInstance.iCoin += 2000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 100;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 140;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 200;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 260;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 300;
                }
                else
                {
                    hDataManager.getInstance.iCoin += 1000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 50;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 70;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 100;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 130;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 150;
                }
            }
            else if (hDataManager.getInstance.iStageKind == 2)
            {
                if (hDataManager.getInstance.bIsEventTime) //EventTime.
                {
                    hDataManager.getInstance.iCoin += 4000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 200;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 280;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 400;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 520;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 600;
                }
                else
                {
                    hDataManager.getInstance.iCoin += 2000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 100;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 140;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 200;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 260;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 300;
                }
            }
            else if (hDataManager.getInstance.iStageKind == 3)
            {
                if (hDataManager.getInstance.bIsEventTime) //EventTime.
                {
                    // Example: iBonusCoinUP 1 adds 20000 + 1000 = 21000.
                    hDataManager.getInstance.iCoin += 20000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 1000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 1400;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 2000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 2600;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 3000;
                }
                else
                {
                    hDataManager.getInstance.iCoin += 10000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 500;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 700;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 1000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 1300;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 1500;
                }
            }
            else if (hDataManager.getInstance.iStageKind == 4)
            {
                if (hDataManager.getInstance.bIsEventTime) //EventTime.
                {
                    hDataManager.getInstance.iCoin += 200000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 10000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 14000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 20000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 26000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 30000;
                }
                else
                {
                    // Example: iBonusCoinUP 3 adds 100000 + 10000 = 110000.
                    hDataManager.getInstance.iCoin += 100000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 5000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 7000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 10000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 13000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 15000;
                }
            }
            else if (hDataManager.getInstance.iStageKind == 5)
            {
                if (hDataManager.getInstance.bIsEventTime) //EventTime.
                {
                    hDataManager.getInstance.iCoin += 2000000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 100000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 140000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 200000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 260000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 300000;
                }
                else
                {
                    hDataManager.getInstance.iCoin += 1000000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 50000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 70000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 100000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 130000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 150000;
                }
            }
            else if (hDataManager.getInstance.iStageKind == 6)
            {
                if (hDataManager.getInstance.bIsEventTime) //EventTime.
                {
                    // Example: iBonusCoinUP 4 adds 20000000 + 260000 = 20260000.
                    hDataManager.getInstance.iCoin += 20000000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 100000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 140000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 200000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 260000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 300000;
                }
                else
                {
                    hDataManager.getInstance.iCoin += 10000000;
                    if (hDataManager.getInstance.iBonusCoinUP == 1)
                        hDataManager.getInstance.iCoin += 50000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 2)
                        hDataManager.getInstance.iCoin += 70000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 3)
                        hDataManager.getInstance.iCoin += 100000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 4)
                        hDataManager.getInstance.iCoin += 130000;
                    else if (hDataManager.getInstance.iBonusCoinUP == 5)
                        hDataManager.getInstance.iCoin += 150000;
                }
            }
        }
        else if (curScore == enemyscore)
        {
            // Same draw refunds as in the other handlers, equal to each stage's stake.
            if (hDataManager.getInstance.iStageKind == 1)
                hDataManager.getInstance.iCoin += 500;
            else if (hDataManager.getInstance.iStageKind == 2)
                hDataManager.getInstance.iCoin += 1000;
            else if (hDataManager.getInstance.iStageKind == 3)
                hDataManager.getInstance.iCoin += 5000;
            else if (hDataManager.getInstance.iStageKind == 4)
                hDataManager.getInstance.iCoin += 50000;
            else if (hDataManager.getInstance.iStageKind == 5)
                hDataManager.getInstance.iCoin += 500000;
            else if (hDataManager.getInstance.iStageKind == 6)
                hDataManager.getInstance.iCoin += 5000000;
        }
        
        // The same cleanup as ResultExitBt: the popup flag is cleared and time is restored before
        // the scene load.
        hDataManager.getInstance.bIsPopup = false;
        Time.timeScale = 1;
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_EXIT, 0, 0);
        // Set after MSG_EXIT and right before the load, so it is already set when the main menu
        // scene starts.
        hDataManager.getInstance.bMultiReStart = true;
        UnityEngine.SceneManagement.SceneManager.LoadScene((int)SCENENUM.Scene_MainMenu);
    }
    
}
