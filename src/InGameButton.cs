/*
 * Runs one in-game round's screen flow: on wake it spawns the stage prefab picked by
 * hDataManager's stage kind, and each frame it counts down the shared remaining time. When the
 * time runs out it stores the high score, saves, and shows the time-out panel; ResultSet then
 * opens the success or fail result. Public button handlers cover pause, exit and retry
 * confirmations, next level, paid continues, diamond purchase and the sound toggle. Most of these
 * reset or advance hDataManager state, then a coroutine reloads the in-game or main-menu scene
 * after a short delay. Time.timeScale acts as the pause switch: 0 while pause or result panels are
 * up, 1 when play resumes or a reload is queued.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class InGameButton : MonoBehaviour {

	public GameObject pausePanel;
	public GameObject pausePopup;
	public GameObject RealExitPopup;
	public GameObject RealRetryPopup;
	public GameObject resultPanel;
	public GameObject failResult;
	public GameObject successResult;
	public GameObject continueObj;
	public GameObject retryObj;
	/// <summary>
	/// GoalInCheck looked up in Start; its Score is compared with the round's target and stored as
	/// a stage best.
	/// </summary>
	private GoalInCheck _score;
	public GameObject stage_one;
	public GameObject stage_two;
	public GameObject stage_three;
    public GameObject stage_four;
    public GameObject stage_five;
    public GameObject stage_six;
    public GameObject AdmobPlace;
	private ScoreBoard _scoreboard;
	public GameObject ResultNewimage;

	private AudioSource _EndAudio;
	public AudioClip EndSound;
	public AudioClip TimeCountSound;
	public GameObject _SoundOnOffImg;

	public GameObject _DiaLackPanel;
	public GameObject _DiaLackPopup;
	public GameObject _DiaBuyPopup;
	public GameObject _ShareBt;

	public GameObject _ButtonSound;
	public GameObject _TimeOutPanel;
	public GameObject _TimeOutImage;

	/// <summary>
	/// Whole-second part of the remaining time from the previous counting frame, so the countdown
	/// tick plays once per second. Start sets it to 11, above any value the under-10 check can
	/// match.
	/// </summary>
	private int TimeCount_Ten = 0;
	/// <summary>
	/// Coin multiplier set in Start from the bonus level 0–5. Any other level leaves it at the
	/// float default 0, and every coin payout then truncates to 0.
	/// </summary>
	private float BonusPercent;
	// Use this for initialization
	void Awake () {
		// This object's own AudioSource plays the countdown tick and the end sound; button clicks
		// use the separate _ButtonSound source.
		_EndAudio = GetComponent<AudioSource>();
		hNetworkMessage.getInstance.JniMessage(
			hNetworkMessage.eMessage.eAdRequest, 0);
		// Stage kinds 1–6 pick their own prefab. Any other value falls back to stage_one,
		// including the 0 that ExitYes stores. The copy is placed at the world origin.
		if (hDataManager.getInstance.iStageKind == 1) {
			GameObject mapObj = GameObject.Instantiate (stage_one);
			mapObj.transform.position = new Vector3 (0, 0, 0);
		} else if (hDataManager.getInstance.iStageKind == 2) {
			GameObject mapObj = GameObject.Instantiate (stage_two);
			mapObj.transform.position = new Vector3 (0, 0, 0);
		} else if (hDataManager.getInstance.iStageKind == 3) {
			GameObject mapObj = GameObject.Instantiate (stage_three);
			mapObj.transform.position = new Vector3 (0, 0, 0);
		} else if (hDataManager.getInstance.iStageKind == 4) {
			GameObject mapObj = GameObject.Instantiate (stage_four);
			mapObj.transform.position = new Vector3 (0, 0, 0);
		} else if (hDataManager.getInstance.iStageKind == 5) {
			GameObject mapObj = GameObject.Instantiate (stage_five);
			mapObj.transform.position = new Vector3 (0, 0, 0);
		} else if (hDataManager.getInstance.iStageKind == 6) {
			GameObject mapObj = GameObject.Instantiate (stage_six);
			mapObj.transform.position = new Vector3 (0, 0, 0);
		} else {
			GameObject mapObj = GameObject.Instantiate (stage_one);
			mapObj.transform.position = new Vector3 (0, 0, 0);
		}


		// Looked up after the stage is spawned, so a ScoreBoard inside the spawned prefab is also
		// found.
		_scoreboard = FindObjectOfType<ScoreBoard> ();
	}
	
	void Start () {
		TimeCount_Ten = 11;
		_score = FindObjectOfType<GoalInCheck>().GetComponent<GoalInCheck>();
		// Example: bonus level 3 gives 1.10, so 10 goals on stage kind 2 later pays (int)(10 * 3 *
		// 1.10) = 33 coins.
		switch (hDataManager.getInstance.iBonusCoinUP) {
		case 0:
			BonusPercent = 1f;
			break;
		case 1:
			BonusPercent = 1.05f;
			break;
		case 2:
			BonusPercent = 1.07f;
			break;
		case 3:
			BonusPercent = 1.10f;
			break;
		case 4:
			BonusPercent = 1.13f;
			break;
		case 5:
			BonusPercent = 1.15f;
			break;
		
		}

		// Sets the sound icon to match the saved flag. Background music starts only when sound is
		// on, using the clip on the IngameBgm object.
		if(hDataManager.getInstance.bIsSound== true){
			_SoundOnOffImg.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/4_sidemenu/side_bt_soundon");
			SoundManager.PlayBGM(FindObjectOfType<IngameBgm>().GetComponent<AudioSource>().clip);
		}
		else{
			_SoundOnOffImg.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/4_sidemenu/side_bt_soundoff");
		}
	}
	void Update() {
		// Escape is handled before the countdown, and the time-out check runs after the decrement,
		// so the frame where time crosses zero ends the round on that same frame.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if(hDataManager.getInstance.bIsSound== true){
				_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/1");
				_ButtonSound.GetComponent<AudioSource>().Play ();
			}

			// Stays false unless a time-out or result panel is open. That keeps Escape from also
			// toggling pause behind those panels.
			bool NoEscape = false;

			//타임아웃팝업이 실행중일 경우 아무 기능 못하게하기
			if (_TimeOutPanel.activeSelf == true) {
				NoEscape = true;
			}

			// On the result screen, Escape closes the topmost layer. The buy popup or lack popup
			// closes the diamond panel. A success result exits with coins. A fail result closes
			// the continue offer, or exits with coins once only retry is left.
			if (resultPanel.activeSelf == true) {
				NoEscape = true;
				if (_DiaLackPanel.activeSelf == true) {
					if (_DiaBuyPopup.activeSelf == true) {
						BuyPopupClose ();
					} else if (_DiaLackPopup.activeSelf == true) {
						DiaLackPopupNo ();
					}
				} else {
					if (successResult.activeSelf == true) {
						ExitYes (true);
					} else {
						if (failResult.activeSelf == true) {
							if (continueObj.activeSelf == true) {
								FindObjectOfType<ContinueProgress> ().GetComponent<ContinueProgress> ().ContinueCloseBt ();
							} else if (retryObj.activeSelf == true) {
								ExitYes (true);
							}
						}
					}
				}
			}

			// With no blocking panel, Escape cancels an open exit or retry confirmation back to
			// the pause popup (ExitNo(0)); otherwise it toggles pause.
			if (NoEscape == false) {
				if(RealRetryPopup.activeSelf == true){
					ExitNo(0);
				} else if (RealExitPopup.activeSelf == true) {
					ExitNo (0);
				} else {
					ClickPause ();
				}
			}
		}

		if (hDataManager.getInstance.bTimeCountStart == true) {
			// Time.deltaTime is scaled by Time.timeScale, so frames with timeScale 0 (pause or
			// result) use up no round time.
			hDataManager.getInstance.fLeftTime -= 1 * Time.deltaTime;

			// Plays once per whole second below 10. Example: at 9.98 the cast gives 9 while the
			// stored value is 10, so the tick plays; at 9.95 both are 9, so it does not.
			if (hDataManager.getInstance.fLeftTime < 10f && TimeCount_Ten != (int)hDataManager.getInstance.fLeftTime && hDataManager.getInstance.bIsSound == true) {
				_EndAudio.clip = TimeCountSound;
				_EndAudio.Play ();
			}

			// Updated on every counting frame, including above 10, so the comparison above always
			// sees the previous frame's second.
			TimeCount_Ten = (int)hDataManager.getInstance.fLeftTime;

		}

		//시간이 0이하가 되었을 경우
		if (hDataManager.getInstance.fLeftTime <= 0f && hDataManager.getInstance.bTimeCountStart == true) {
			// The flag is cleared first so this block runs once per time-out. Only
			// ResultDiaContinue sets it true again.
			hDataManager.getInstance.bTimeCountStart = false;

			if (hDataManager.getInstance.bIsSound == true) {
				_EndAudio.clip = EndSound;
				_EndAudio.Play ();
			}

			//결과화면에 New image 표시
			if (hDataManager.getInstance.bHighScoreNew == true) {
				// Shows the New badge for a high score that another component flagged, then clears
				// the flag so it is not shown again.
				ResultNewimage.gameObject.SetActive (true);
				hDataManager.getInstance.bHighScoreNew = false;
			}

			//최대점수 기록
			switch (hDataManager.getInstance.iStageKind) {
			// Keeps the larger of this round's score and the stored best for the current stage.
			// Stage kinds outside 1–6 store nothing, but SaveData still runs.
			case 1:
				if (_score.Score > hDataManager.getInstance.iStageOneMaxScore) {
					hDataManager.getInstance.iStageOneMaxScore = _score.Score;
				}
				break;
			case 2:
				if (_score.Score > hDataManager.getInstance.iStageTwoMaxScore) {
					hDataManager.getInstance.iStageTwoMaxScore = _score.Score;
				}
				break;
			case 3:
				if (_score.Score > hDataManager.getInstance.iStageThreeMaxScore) {
					hDataManager.getInstance.iStageThreeMaxScore = _score.Score;
				}
				break;
			case 4:
				if (_score.Score > hDataManager.getInstance.iStageFourMaxScore) {
					hDataManager.getInstance.iStageFourMaxScore = _score.Score;
				}
				break;
			case 5:
				if (_score.Score > hDataManager.getInstance.iStageFiveMaxScore) {
					hDataManager.getInstance.iStageFiveMaxScore = _score.Score;
				}
				break;
			case 6:
				if (_score.Score > hDataManager.getInstance.iStageSixMaxScore) {
					hDataManager.getInstance.iStageSixMaxScore = _score.Score;
				}
				break;
			}
			hDataManager.getInstance.SaveData ();

			// The result is not shown here. The time-out panel and its image animation come first,
			// and ResultSet later hides the panel and picks the result.
			_TimeOutPanel.SetActive (true);
			_TimeOutImage.GetComponent<TimeOutImg> ().ChangeStart ();



			// Puts the scoreboard into its finished state and shows the over sprite in its center
			// image, first calling StopImageReturn if a goal display is active.
			if (_scoreboard.bIsGoal == true) {
				_scoreboard.StopImageReturn ();
			}
			_scoreboard.bIsFinish = true;
			_scoreboard.bIsGoal = true;
			_scoreboard.CenterInfo.GetComponent<Image> ().sprite = _scoreboard.scoreboard_over;
		
		}
	}

	public void ResultSet(){
		_TimeOutPanel.SetActive (false);
		//종료 후 스코어 정산 체크
		if (hDataManager.getInstance.iPurposeScore <= _score.Score) {
			// Success needs the score to reach the target; a tie counts. Example: target 30, score
			// 30 gives success.
			SetSuccessResult ();
		} else {
			SetFailResult ();
		}
	}

	public void ClickPause(){
		// Toggles pause. Closing restores timeScale 1, sends the resume message and requests an
		// ad. Opening shows the pause popup with both confirmations hidden, freezes time, sends
		// the pause message and deletes the ad. bIsPopup tracks the open state.
		if (pausePanel.gameObject.activeSelf == true) {
			if(hDataManager.getInstance.bIsSound== true){
				_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/1");
				_ButtonSound.GetComponent<AudioSource>().Play ();
			}
			
			hDataManager.getInstance.bIsPopup = false;
			pausePanel.gameObject.SetActive(false);
			Time.timeScale = 1;
			hNetworkMessage.getInstance.JniMessage(
				hNetworkMessage.eMessage.eOnResume, 0);
			hNetworkMessage.getInstance.JniMessage(
				hNetworkMessage.eMessage.eAdRequest, 0);
			
		} else {
			if(hDataManager.getInstance.bIsSound== true){
				_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/1");
				_ButtonSound.GetComponent<AudioSource>().Play ();
			}
			hDataManager.getInstance.bIsPopup = true;
			pausePanel.gameObject.SetActive (true);
			pausePopup.gameObject.SetActive (true);
			RealExitPopup.gameObject.SetActive (false);
			RealRetryPopup.gameObject.SetActive (false);
			Time.timeScale = 0;
			hNetworkMessage.getInstance.JniMessage (
				hNetworkMessage.eMessage.eOnPause, 0);
			hNetworkMessage.getInstance.JniMessage (
				hNetworkMessage.eMessage.eAdDelete, 0);			
		}
	}
	public void PauseExitClick(){
		if(hDataManager.getInstance.bIsSound== true){
			_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/10");
			_ButtonSound.GetComponent<AudioSource>().Play ();
		}
		// Swaps the pause popup for the exit confirmation. timeScale stays 0 from the pause that
		// opened it.
		pausePanel.gameObject.SetActive (true);
		pausePopup.gameObject.SetActive (false);
		RealExitPopup.gameObject.SetActive (true);
		RealRetryPopup.gameObject.SetActive (false);
	}
	public void PauseRetryClick(){
		if(hDataManager.getInstance.bIsSound== true){
			_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/10");
			_ButtonSound.GetComponent<AudioSource>().Play ();
		}
		// Same swap as PauseExitClick, but for the retry confirmation.
		pausePanel.gameObject.SetActive (true);
		pausePopup.gameObject.SetActive (false);
		RealExitPopup.gameObject.SetActive (false);
		RealRetryPopup.gameObject.SetActive (true);
	}
	public void ExitYes(bool isGetCoin){
		if(hDataManager.getInstance.bIsSound== true){
			_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/1");
			_ButtonSound.GetComponent<AudioSource>().Play ();
		}

		// Pays (int)(goals * rate * BonusPercent), with rates 2, 3, 4, 5, 7 and 10 for stage kinds
		// 1–6. Example: kind 5, 12 goals, bonus 1.05 gives (int)88.2 = 88. Other kinds pay
		// nothing.
		if(isGetCoin == true){
			switch (hDataManager.getInstance.iStageKind) {
			case 1:
				hDataManager.getInstance.iCoin += (int)(hDataManager.getInstance.iGoalCount * 2 * BonusPercent);
				break;
			case 2:
				hDataManager.getInstance.iCoin += (int)(hDataManager.getInstance.iGoalCount * 3 *BonusPercent);
				break;
			case 3:
				hDataManager.getInstance.iCoin += (int)(hDataManager.getInstance.iGoalCount * 4 *BonusPercent);
				break;
			case 4:
				hDataManager.getInstance.iCoin += (int)(hDataManager.getInstance.iGoalCount * 5 *BonusPercent);
				break;
			case 5:
				hDataManager.getInstance.iCoin += (int)(hDataManager.getInstance.iGoalCount * 7 *BonusPercent);
				break;
			case 6:
				hDataManager.getInstance.iCoin += (int)(hDataManager.getInstance.iGoalCount * 10 *BonusPercent);
				break;
			}
		}


		// Resets the round to menu defaults (stage kind 0, level 0, no time, rim speed 0.4) before
		// saving, so the saved data holds no unfinished round.
		hDataManager.getInstance.bIsPopup = false;
		hDataManager.getInstance.iSaveScore = 0;
		pausePanel.gameObject.SetActive (false);
		hDataManager.getInstance.iStageKind = 0;
		hDataManager.getInstance.iStageLevel = 0;
		hDataManager.getInstance.fLeftTime = 0f;
		hDataManager.getInstance.iPurposeScore = 0;
		hDataManager.getInstance.bTimeCountStart = false;
		hDataManager.getInstance.iGoalCount = 0;
		hDataManager.getInstance.fRimSpeed = 0.4f;

		hDataManager.getInstance.SaveData ();
		hNetworkMessage.getInstance.JniMessage(
			hNetworkMessage.eMessage.eOnPause, 0);
		hNetworkMessage.getInstance.JniMessage(
			hNetworkMessage.eMessage.eOnResume, 0);
		// The native review message is sent only once the review count reaches 50.
		if (hDataManager.getInstance.iReviewCount >= 50) {
			hNetworkMessage.getInstance.JniMessage (
				hNetworkMessage.eMessage.ehasReview, 0);

		}
		hDataManager.getInstance.bIsPopup = false;
		// Must run before the coroutine starts: WaitForSeconds uses scaled time, so with timeScale
		// still 0 from pause or result the scene change would never happen.
		Time.timeScale = 1;
		StartCoroutine ("ReplaceSceneMainMenu");
	}
	public void ExitNo(int PopupKind){
		if (hDataManager.getInstance.bIsSound == true) {
			_ButtonSound.GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Audio/1");
			_ButtonSound.GetComponent<AudioSource> ().Play ();
		}
		// Kind 0 goes back to the pause popup and keeps the game frozen. Kind 1 closes pause
		// entirely, resumes time and sends the resume and ad messages. Any other value only hides
		// the two confirmations.
		if (PopupKind == 0) {
			pausePanel.gameObject.SetActive (true);
			pausePopup.gameObject.SetActive (true);
			Time.timeScale = 0;

		} else if (PopupKind == 1) {
			hDataManager.getInstance.bIsPopup = false;
			pausePanel.gameObject.SetActive (false);
			pausePopup.gameObject.SetActive (false);
			Time.timeScale = 1;
			hNetworkMessage.getInstance.JniMessage (
				hNetworkMessage.eMessage.eOnResume, 0);
			hNetworkMessage.getInstance.JniMessage (
				hNetworkMessage.eMessage.eAdRequest, 0);
		}

		RealExitPopup.gameObject.SetActive (false);
		RealRetryPopup.gameObject.SetActive (false);
	}
	public void NextChallenge(){
		if(hDataManager.getInstance.bIsSound== true){
			_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/1");
			_ButtonSound.GetComponent<AudioSource>().Play ();
		}

		hDataManager.getInstance.bIsPopup = false;
		pausePanel.gameObject.SetActive(false);
		resultPanel.gameObject.SetActive (false);
		// Carries the running score into hDataManager so it outlasts the scene reload.
		hDataManager.getInstance.iSaveScore = FindObjectOfType<GoalInCheck>().Score;

		// Each level sets its time and target from this table. Past level 6 the time stays at 20
		// and the target grows by 60 per level, e.g. 280 becomes 340 at level 7 and 400 at level
		// 8.
		hDataManager.getInstance.iStageLevel++;
		switch (hDataManager.getInstance.iStageLevel) {
		case 1:
			hDataManager.getInstance.fLeftTime = 40f;
			hDataManager.getInstance.iPurposeScore = 30;
			break;
		case 2:
			hDataManager.getInstance.fLeftTime = 35f;
			hDataManager.getInstance.iPurposeScore = 65;
			break;
		case 3:
			hDataManager.getInstance.fLeftTime = 30f;
			hDataManager.getInstance.iPurposeScore = 120;
			break;
		case 4:
			hDataManager.getInstance.fLeftTime = 25f;
			hDataManager.getInstance.iPurposeScore = 160;
			break;
		case 5:
			hDataManager.getInstance.fLeftTime = 20f;
			hDataManager.getInstance.iPurposeScore = 220;
			break;
		case 6:
			hDataManager.getInstance.fLeftTime = 20f;
			hDataManager.getInstance.iPurposeScore = 280;
			break;
		default:
			hDataManager.getInstance.fLeftTime = 20f;
			hDataManager.getInstance.iPurposeScore += 60;
			break;
		}

		//속도조절
		float rimSpeed = hDataManager.getInstance.fRimSpeed;
		// Rim speed grows 3% per level and is capped at 0.8. Example: 0.4 becomes 0.412, then
		// 0.42436; the cap is reached after 24 increases, since 0.4 * 1.03^24 is just over 0.8.
		if (rimSpeed >= 0.8f) {
			rimSpeed = 0.8f;
		} else {
			rimSpeed *= 1.03f;
			if(rimSpeed >= 0.8f){
				rimSpeed = 0.8f;
			}
		}
		

		Time.timeScale = 1;
		if (hDataManager.getInstance.iReviewCount >= 50) {
			if (hDataManager.getInstance.iStageLevel >= 4) {
				// With at least 50 reviews counted, the review message goes out only on even
				// levels from 4 upward.
				if (hDataManager.getInstance.iStageLevel % 2 == 0) { 
					hNetworkMessage.getInstance.JniMessage (
						hNetworkMessage.eMessage.ehasReview, 0);
				}
			}
		}
		// Stored only here, just before the reload, so the new scene reads the increased speed.
		hDataManager.getInstance.fRimSpeed = rimSpeed;
		StartCoroutine ("ReplaceSceneIngame");

	}
	public void PausePopupReTry(){
		if(hDataManager.getInstance.bIsSound== true){
			_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/1");
			_ButtonSound.GetComponent<AudioSource>().Play ();
		}
		// Confirming the retry stops the countdown, so the clock waits for the new round's start
		// block; cancelling the popup leaves it running.
		hDataManager.getInstance.bTimeCountStart = false;
		// Restarts at level-1 values on the same stage kind. Unlike InGameResetReTry, this path
		// pays no coins, adds no review count and does not save.
		hDataManager.getInstance.iStageLevel = 1;
		hDataManager.getInstance.fLeftTime = 40f;
		hDataManager.getInstance.iPurposeScore = 30;
		hDataManager.getInstance.iSaveScore = 0;
		hDataManager.getInstance.iGoalCount = 0;
		hDataManager.getInstance.fRimSpeed = 0.4f;
		
		pausePanel.SetActive (false);
		pausePopup.SetActive (false);
		RealExitPopup.SetActive (false);
		RealRetryPopup.SetActive (false);
		hNetworkMessage.getInstance.JniMessage(
			hNetworkMessage.eMessage.eOnResume, 0);
		hNetworkMessage.getInstance.JniMessage(
			hNetworkMessage.eMessage.eAdRequest, 0);
		
		if (hDataManager.getInstance.iReviewCount >= 50) {
			hNetworkMessage.getInstance.JniMessage (
				hNetworkMessage.eMessage.ehasReview, 0);
			
		}
		hDataManager.getInstance.bIsPopup = false;
		Time.timeScale = 1;
		StartCoroutine ("ReplaceSceneIngame");
	}

	public void InGameResetReTry(){
		if(hDataManager.getInstance.bIsSound== true){
			_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/1");
			_ButtonSound.GetComponent<AudioSource>().Play ();
		}
		// Retry from the result screen: resets to level-1 values on the same stage kind, but first
		// pays coins for the goals with the same formula as ExitYes.
		hDataManager.getInstance.iSaveScore = 0;
		hDataManager.getInstance.bIsPopup = false;
		pausePanel.gameObject.SetActive(false);
		resultPanel.gameObject.SetActive (false);

		hDataManager.getInstance.iStageLevel = 1;
		hDataManager.getInstance.fLeftTime = 40f;
		hDataManager.getInstance.iPurposeScore = 30;
		hDataManager.getInstance.fRimSpeed = 0.4f;

		switch (hDataManager.getInstance.iStageKind) {
		case 1:
			hDataManager.getInstance.iCoin += (int)(hDataManager.getInstance.iGoalCount * 2 * BonusPercent);
			break;
		case 2:
			hDataManager.getInstance.iCoin += (int)(hDataManager.getInstance.iGoalCount * 3 * BonusPercent);
			break;
		case 3:
			hDataManager.getInstance.iCoin += (int)(hDataManager.getInstance.iGoalCount * 4 * BonusPercent);
			break;
		case 4:
			hDataManager.getInstance.iCoin += (int)(hDataManager.getInstance.iGoalCount * 5 * BonusPercent);
			break;
		case 5:
			hDataManager.getInstance.iCoin += (int)(hDataManager.getInstance.iGoalCount * 7 * BonusPercent);
			break;
		case 6:
			hDataManager.getInstance.iCoin += (int)(hDataManager.getInstance.iGoalCount * 10 * BonusPercent);
			break;
		}
		// Cleared only after the payout, so the reloaded round starts from zero and the same goals
		// are not paid again.
		hDataManager.getInstance.iGoalCount = 0;

		//리뷰 사용
		hDataManager.getInstance.iReviewCount++;

		// Saves the coins and the incremented review count before the reload.
		hDataManager.getInstance.SaveData ();
		Time.timeScale = 1;


		if (hDataManager.getInstance.iReviewCount >= 50) {
			hNetworkMessage.getInstance.JniMessage (
				hNetworkMessage.eMessage.ehasReview, 0);
		} else {
			Time.timeScale = 1;
		}
		StartCoroutine ("ReplaceSceneIngame");
	}
	private void SetFailResult(){
		// Freezes time and shows the fail result with the continue offer visible and retry hidden.
		// continueTime starts at 1.0 each time the offer opens.
		Time.timeScale = 0;
		hDataManager.getInstance.bIsPopup = true;
		hDataManager.getInstance.continueTime = 1.0f;
		resultPanel.gameObject.SetActive (true);
		failResult.gameObject.SetActive (true);
		continueObj.gameObject.SetActive (true);
		retryObj.gameObject.SetActive (false);
		successResult.gameObject.SetActive (false);
	}
	private void SetSuccessResult(){
		// Leaves continueObj and retryObj as they are; only the success and fail roots are
		// switched.
		Time.timeScale = 0;
		hDataManager.getInstance.bIsPopup = true;
		resultPanel.gameObject.SetActive (true);
		failResult.gameObject.SetActive (false);
		successResult.gameObject.SetActive (true);
	}

	public void ShareButton(){

		if(hDataManager.getInstance.bIsSound== true){
			_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/1");
			_ButtonSound.GetComponent<AudioSource>().Play ();
		}

		// Sends the native link message with two extra zero arguments; nothing here changes game
		// state.
		hNetworkMessage.getInstance.JniMessage (
			hNetworkMessage.eMessage.eLink, 0, 0);

	}
	IEnumerator ReplaceSceneIngame(){
		// The delay is in scaled time, so callers set timeScale to 1 first. bIsPopup is cleared
		// again just before the scene loads by its SCENENUM index.
		yield return new WaitForSeconds(0.4f);
		hDataManager.getInstance.bIsPopup = false;
		SceneManager.LoadScene ((int)SCENENUM.Scene_InGame);
	}
	IEnumerator ReplaceSceneMainMenu(){
		// Same delayed load as ReplaceSceneIngame, but to the main menu.
		yield return new WaitForSeconds(0.4f);
		hDataManager.getInstance.bIsPopup = false;
		SceneManager.LoadScene ((int)SCENENUM.Scene_MainMenu);
	}

	public void ResultDiaContinue(){
		hDataManager.getInstance.continueTime = 1.0f;
		// The continue price depends on how many paid continues were taken: count 1 costs 400, 2
		// costs 600, 3 costs 800, and 4 or more cost 1000. Example: 700 diamonds at count 2 leaves
		// 100 and moves the count to 3. A count below 1 does nothing beyond resetting
		// continueTime.
		if (hDataManager.getInstance.diaContinueCount == 1) {
			if (hDataManager.getInstance.iDiamond >= 400) {
				if(hDataManager.getInstance.bIsSound== true){
					_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/1");
					_ButtonSound.GetComponent<AudioSource>().Play ();
				}

				hDataManager.getInstance.iDiamond -= 400;
				hDataManager.getInstance.diaContinueCount += 1;
				// Resumes the round with 11 seconds and restarts the countdown, so the Update
				// time-out block can run again. Diamonds and the count are saved right away.
				hDataManager.getInstance.fLeftTime = 11f;
				hDataManager.getInstance.bIsPopup = false;
				resultPanel.gameObject.SetActive(false);
				failResult.gameObject.SetActive(false);
				successResult.gameObject.SetActive(false);
				Time.timeScale = 1;
				hDataManager.getInstance.bTimeCountStart = true;
				hDataManager.getInstance.SaveData ();
			} else {
				if(hDataManager.getInstance.bIsSound== true){
					_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/10");
					_ButtonSound.GetComponent<AudioSource>().Play ();
				}
				// When diamonds are short, opens the diamond panel at its lack popup with the buy
				// popup hidden; nothing is spent.
				_DiaLackPanel.gameObject.SetActive (true);
				_DiaLackPopup.SetActive (true);
				_DiaBuyPopup.SetActive (false);
			}
		} else if (hDataManager.getInstance.diaContinueCount == 2) {
			if (hDataManager.getInstance.iDiamond >= 600) {
				if(hDataManager.getInstance.bIsSound== true){
					_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/1");
					_ButtonSound.GetComponent<AudioSource>().Play ();
				}

				hDataManager.getInstance.iDiamond -= 600;
				hDataManager.getInstance.diaContinueCount += 1;
				hDataManager.getInstance.fLeftTime = 11f;
				hDataManager.getInstance.bIsPopup = false;
				resultPanel.gameObject.SetActive(false);
				failResult.gameObject.SetActive(false);
				successResult.gameObject.SetActive(false);
				Time.timeScale = 1;
				hDataManager.getInstance.bTimeCountStart = true;
				hDataManager.getInstance.SaveData ();
			} else {
				if(hDataManager.getInstance.bIsSound== true){
					_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/10");
					_ButtonSound.GetComponent<AudioSource>().Play ();
				}
				_DiaLackPanel.gameObject.SetActive (true);
				_DiaLackPopup.SetActive (true);
				_DiaBuyPopup.SetActive (false);
			}
		} else if (hDataManager.getInstance.diaContinueCount == 3) {
			if (hDataManager.getInstance.iDiamond >= 800) {
				
				if(hDataManager.getInstance.bIsSound== true){
					_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/1");
					_ButtonSound.GetComponent<AudioSource>().Play ();
				}

				hDataManager.getInstance.iDiamond -= 800;
				hDataManager.getInstance.diaContinueCount += 1;
				hDataManager.getInstance.fLeftTime = 11f;
				hDataManager.getInstance.bIsPopup = false;
				resultPanel.gameObject.SetActive(false);
				failResult.gameObject.SetActive(false);
				successResult.gameObject.SetActive(false);
				Time.timeScale = 1;
				hDataManager.getInstance.bTimeCountStart = true;
				hDataManager.getInstance.SaveData ();
			} else {
				if(hDataManager.getInstance.bIsSound== true){
					_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/10");
					_ButtonSound.GetComponent<AudioSource>().Play ();
				}
				_DiaLackPanel.gameObject.SetActive (true);
				_DiaLackPopup.SetActive (true);
				_DiaBuyPopup.SetActive (false);
			}
		} else if (hDataManager.getInstance.diaContinueCount >= 4) {
			if (hDataManager.getInstance.iDiamond >= 1000) {
				
				if(hDataManager.getInstance.bIsSound== true){
					_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/1");
					_ButtonSound.GetComponent<AudioSource>().Play ();
				}

				hDataManager.getInstance.iDiamond -= 1000;
				hDataManager.getInstance.diaContinueCount += 1;
				hDataManager.getInstance.fLeftTime = 11f;
				hDataManager.getInstance.bIsPopup = false;
				resultPanel.gameObject.SetActive(false);
				failResult.gameObject.SetActive(false);
				successResult.gameObject.SetActive(false);
				Time.timeScale = 1;
				hDataManager.getInstance.bTimeCountStart = true;
				hDataManager.getInstance.SaveData ();
			} else {
				if(hDataManager.getInstance.bIsSound== true){
					_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/10");
					_ButtonSound.GetComponent<AudioSource>().Play ();
				}
				_DiaLackPanel.gameObject.SetActive (true);
				_DiaLackPopup.SetActive (true);
				_DiaBuyPopup.SetActive (false);
			}
		}
	}
	public void BuyDiamond(int buttonkind){

		if(hDataManager.getInstance.bIsSound== true){
			_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/1");
			_ButtonSound.GetComponent<AudioSource>().Play ();
		}

		// Passes the chosen button kind to the native billing message. Diamonds are not changed in
		// this method.
		hNetworkMessage.getInstance.JniMessage(
			hNetworkMessage.eMessage.eBillingBuy, buttonkind);
	}
	public void BuyPopupClose(){
		if (hDataManager.getInstance.bIsSound == true) {
			_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/1");
			_ButtonSound.GetComponent<AudioSource>().Play ();
		}
		// Hides only the panel. Its popups keep their state, which ResultDiaContinue sets again
		// the next time the panel opens.
		_DiaLackPanel.gameObject.SetActive (false);
	}
	public void DiaLackPopupYes(){
		if (hDataManager.getInstance.bIsSound == true) {
			_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/1");
			_ButtonSound.GetComponent<AudioSource>().Play ();
		}
		// Replaces the lack message with the buy popup inside the same open panel.
		_DiaLackPopup.SetActive (false);
		_DiaBuyPopup.SetActive (true);
	}
	public void DiaLackPopupNo(){
		if (hDataManager.getInstance.bIsSound == true) {
			_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/1");
			_ButtonSound.GetComponent<AudioSource>().Play ();
		}
		_DiaLackPanel.gameObject.SetActive (false);
	}
	public void ContinueProgressEnd(){
		hDataManager.getInstance.continueTime = 1.0f;
		// Replaces the continue offer with the retry option; after this, Escape on the fail screen
		// exits through ExitYes.
		continueObj.gameObject.SetActive (false);
		retryObj.gameObject.SetActive (true);
	}

	//앱 떠났다 돌아왔을 때 실행되는 함수
	public void onResumeCheck(string a){

		//결과창 또는 포즈가 실행 중이면 작동되지 않는다.
		bool isResultOrPauseOpen = false;

		if (resultPanel.activeSelf == true || pausePanel.activeSelf == true) {
			isResultOrPauseOpen = true;
		}

		// The pause panel is closed on this path, so ClickPause takes its opening branch. The
		// timeScale check also skips any state already frozen some other way.
		if (isResultOrPauseOpen == false) {
			if (Time.timeScale != 0) {
				ClickPause();
			}
		}

	}

	public void SoundOnOffBt(){
		//사운드 온오프

		if(hDataManager.getInstance.bIsSound== true){
			// Turning sound off mutes SoundManager and swaps the icon.
			hDataManager.getInstance.bIsSound = false;
			SoundManager.SetMute(true);
			
			_SoundOnOffImg.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/4_sidemenu/side_bt_soundoff");

		}
		else{
			hDataManager.getInstance.bIsSound = true;
			// Turning sound on picks background music t1–t6 by stage kind, with t1 for any other
			// kind, then plays it and unmutes. The button clip is assigned here but not played.
			_ButtonSound.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/1");
			AudioClip bgmClip = Resources.Load<AudioClip>("Audio/t1");
			if(hDataManager.getInstance.iStageKind == 1){
				bgmClip = Resources.Load<AudioClip>("Audio/t1");
			}else if(hDataManager.getInstance.iStageKind == 2){
				bgmClip = Resources.Load<AudioClip>("Audio/t2");
			}else if(hDataManager.getInstance.iStageKind == 3){
				bgmClip = Resources.Load<AudioClip>("Audio/t3");
			}else if(hDataManager.getInstance.iStageKind == 4){
				bgmClip = Resources.Load<AudioClip>("Audio/t4");
			}else if(hDataManager.getInstance.iStageKind == 5){
				bgmClip = Resources.Load<AudioClip>("Audio/t5");
			}else if(hDataManager.getInstance.iStageKind == 6){
				bgmClip = Resources.Load<AudioClip>("Audio/t6");
			}
			SoundManager.PlayBGM(bgmClip);
			SoundManager.SetMute(false);

			_SoundOnOffImg.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/4_sidemenu/side_bt_soundon");

		}
		
		// Saves the new sound flag on both branches so it persists across scenes.
		hDataManager.getInstance.SaveData ();
	}
}
