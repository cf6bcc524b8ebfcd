/*
 * Drives the main menu scene: challenge stage selection and unlocking, the in-game shop, the
 * multiplayer entry buttons, slide menus, daily rewards, review prompts and quit handling. Almost
 * every handler reads and writes the shared hDataManager.getInstance state, calls SaveData after
 * changing persistent values, and sends platform requests through
 * hNetworkMessage.getInstance.JniMessage. Awake and Start decide which popups appear first, Update
 * turns the Escape key into "close every open popup, or ask to quit", and the button handlers open
 * one panel after closing the others through the same close methods. Stage settings written here,
 * such as iStageKind, fLeftTime, fRimSpeed and the iDestroyBallNum values, must be set before the
 * in-game scene loads or a multiplayer request is sent.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;

/// <summary>
/// Scene controller for the stage select menu, wired to UI buttons through its public handlers; all
/// of its sounds go through the one AudioSource found in Awake, so each new button sound replaces
/// the clip of the previous one.
/// </summary>
public class StageSelectManager : MonoBehaviour
{
    /// <summary>
    /// Root of the shop overlay; its activeSelf is the test used everywhere for "shop is open", and
    /// ShopOpen and ShopClose are the only methods here that toggle it.
    /// </summary>
    public GameObject _shopBlackPanel;
    /// <summary>
    /// Content panels of the three shop tabs; ShopDiaTap, ShopCoinTap and ShopUpgradeTap each
    /// activate exactly one of them and hide the other two.
    /// </summary>
    public GameObject _shopDiaTap;
    public GameObject _shopCoinTap;
    public GameObject _shopUpgradeTap;
    /// <summary>
    /// Quit confirmation panel, shown by QuitPopupAppear when Escape finds nothing else to close.
    /// </summary>
    public GameObject _QuitPopupPanel;
    /// <summary>
    /// Slide menu panel activated by GoogleSlideAppear; its closing animation is delegated to the
    /// GoogleSlide component.
    /// </summary>
    public GameObject _GoogleSlidePanel;
    /// <summary>
    /// Option slide panel; opening goes through OptionSlideAppear and closing through the
    /// OptionSlide component.
    /// </summary>
    public GameObject _OptionSlidePanel;
    /// <summary>
    /// Waiting panel for multiplayer matching, activated by WaitingRoomShow or MultiAIModeStart and
    /// hidden by MultiCancelBt.
    /// </summary>
    public GameObject _MultiWaitingPanel;
    /// <summary>
    /// Daily reward panel; Start activates it when the stored recent day, month or year differs
    /// from today, and EveryDayOkBt grants the reward and hides it.
    /// </summary>
    public GameObject _EveryDayPanel;

    //샵패널 각탭 버튼 사진들
    public GameObject DiaTapbt;
    /// <summary>
    /// Each tab button swaps between its Img1 sprite (not selected) and Img2 sprite (selected); the
    /// handlers call SetNativeSize afterwards so the button rect matches the new sprite.
    /// </summary>
    public Sprite DiaTapImg1;
    public Sprite DiaTapImg2;
    public GameObject CoinTapbt;
    public Sprite CoinTapImg1;
    public Sprite CoinTapImg2;
    public GameObject UpTapbt;
    public Sprite UpTapImg1;
    public Sprite UpTapImg2;

    //각 업그레이드 가격 표시 이미지
    public GameObject BallsPrice;
    public GameObject SizeupPrice;
    public GameObject BonusPrice;
    /// <summary>
    /// Price sprites picked by upgrade level; priceMax is shown once an upgrade reaches its top
    /// level.
    /// </summary>
    public Sprite price500;
    public Sprite price1000;
    public Sprite price2000;
    public Sprite price3000;
    public Sprite price5000;
    public Sprite price8000;
    public Sprite price10000;
    public Sprite priceMax;

    //크로스 프로모션 팝업
    public GameObject CrossPopup;

    //챌린지 스타트 팝업
    public GameObject ChallengePopupPanel;
    /// <summary>
    /// Start view of the challenge popup; SelectStartStageBt disables its Button before the scene
    /// change.
    /// </summary>
    public GameObject startPopupBg;
    /// <summary>
    /// Unlock view of the challenge popup, configured through ChallengeOpenBg.SetPopup with the
    /// stage number.
    /// </summary>
    public GameObject unLockPopupBg;

    //현재 선택한 챌린저스테이지 캐릭터
    private int CurrentSelectChallenge;

    //멀티 모드 버튼
    public GameObject multiPlayTap;
    public GameObject challengeTap;

    //소리처리
    private AudioSource _Audio;
    public AudioClip buttonSound;
    public AudioClip UpgradeSound;
    public AudioClip unLockFail;
    /// <summary>
    /// Overwritten in Awake by a clip loaded from Resources, so whatever is assigned in the
    /// inspector is not used.
    /// </summary>
    public AudioClip pupupOpenSound;

    //스테이지 이벤트 시간  이미지  활성 비활성
    public GameObject _EventTimeImgs;
    public GameObject _EventDoubleImg;

    //리뷰창
    public GameObject _ReviewPanel;

    //상점쪽으로 유도하는 패널
    public GameObject _GoShopPanel;

    //슬라이드 메뉴의 멀티플레이 버튼
    public GameObject _SlideMultiBt;

    /// <summary>
    /// Gift receive panel and its popup; when the popup is active, closing it goes through
    /// GiftAndEventTimer.GiftPopupOk.
    /// </summary>
    public GameObject _GiftRecvpanel;
    public GameObject _GiftRecvPopup;
    /// <summary>
    /// Object whose AudioSource clip is handed to SoundManager.PlayBGM as menu music.
    /// </summary>
    public GameObject _Bgm;

    /// <summary>
    /// Image whose sprite shows the current sound on or off state; Start and SoundOnOff load its
    /// sprite from Resources.
    /// </summary>
    public GameObject _SoundOnOffImg;

    /// <summary>
    /// Reward text box in the multiplayer waiting panel, refreshed through
    /// MultiWaitingRewardText.TextSet each time that panel is shown.
    /// </summary>
    public GameObject _multiRewardBox;

    //이벤트 시간 더블 이미지들
    public GameObject _doubleImg;
    /// <summary>
    /// Blinking images animated by the EventDoubleBlink coroutines; those coroutines read indexes 0
    /// to 5, so the array needs at least six entries.
    /// </summary>
    public GameObject[] _doubleText;

    //우편보상함
    public GameObject rewardPanel;

    //gdpr 
    public GameObject gdprPopup;
    public GameObject rewardAdBt;

    // Use this for initialization

    void Awake()
    {
        // The cross flag is consumed here (reset to false) so the promotion popup can show at most
        // once for each time the flag is set, and only when CrossManager reports it on.
        if (hDataManager.getInstance.bIsCross == true)
        {
            hDataManager.getInstance.bIsCross = false;
            if (CrossManager.Instance.getCrossOn() == true)
            {
                CrossPopup.gameObject.SetActive(true);
            }
        }

        // Must run before any handler plays a sound, since every handler uses this cached
        // AudioSource.
        _Audio = GetComponent<AudioSource>();
        pupupOpenSound = Resources.Load<AudioClip>("Audio/10");
    }

    /// <summary>
    /// Start runs the menu's entry sequence: leaderboard and achievement reports, the daily reward
    /// check, tab selection, shop prices, the review prompt or a pending multiplayer restart, and
    /// sound setup.
    /// </summary>
    void Start()
    {
        //플레이기록에 따라서 인터컬 유튜브 버튼이 바뀜
        if (hDataManager.getInstance.bIsYoutube == true)
        {
            // Flips bIsYoutube on every visit to this scene, so it alternates true and false
            // between consecutive visits.
            hDataManager.getInstance.bIsYoutube = false;
        }
        else
        {
            hDataManager.getInstance.bIsYoutube = true;
        }

        // Sends the stored totals to the leaderboards and achievements on every entry to the menu.
        AchieveAndLeaderBoardCheck();

        CurrentSelectChallenge = 0;

        // Local clock time, compared field by field against the last date on which the daily
        // reward was claimed.
        DateTime today = System.DateTime.Now;

        // Any difference in day, month or year counts as a new day, so for example a stored 5
        // March and a current 6 March show the panel, as does moving the clock back.
        if (today.Day != hDataManager.getInstance.iRecentDay || today.Month != hDataManager.getInstance.iRecentMonth || today.Year != hDataManager.getInstance.iRecentYear)
        {
            _EveryDayPanel.SetActive(true);
        }
        
        // iMainMenuTapCount grows by one for each challenge start in SelectStartStageBt; from the
        // third start on (count 3 or more) the opening tab is chosen at random, before that the
        // challenge tab always shows.
        if(hDataManager.getInstance.iMainMenuTapCount > 2)
        {
            // Integer Random.Range excludes its upper bound, so this yields 0 or 1 with equal
            // chance.
            int randomNum = UnityEngine.Random.Range(0, 2);

            if (randomNum == 0)
            {
                multiPlayTap.gameObject.SetActive(true);
                challengeTap.gameObject.SetActive(false);

                // This path only toggles _EventTimeImgs; the double image and its blink start only
                // through MultiWindowSwapBt.
                if(hDataManager.getInstance.bIsEventTime == true)
                {
                    _EventTimeImgs.gameObject.SetActive(true);
                }
                else
                {
                    _EventTimeImgs.gameObject.SetActive(false);
                }
            }
            else
            {
                multiPlayTap.gameObject.SetActive(false);
                challengeTap.gameObject.SetActive(true);
            }

        }
        else
        {
            multiPlayTap.gameObject.SetActive(false);
            challengeTap.gameObject.SetActive(true);
        }
        
        // Brings the upgrade price labels in line with the saved upgrade levels before the shop
        // can be opened.
        ShopPriceInit();

        // bIsFirstStart is false on the first Start, which only sets it to true; later visits
        // check the review prompt, and only when no prompt appears do they look for a pending
        // multiplayer restart.
        if (hDataManager.getInstance.bIsFirstStart == true)
        {
            // The prompt shows for counts 3 to 49 and 53 to 99; for example, declining at count 10
            // sets it to 50, three more challenge starts bring it to 53 and the prompt returns,
            // and declining then sets 200 so it never shows again.
            if(hDataManager.getInstance.iReviewCount >= 3 && hDataManager.getInstance.iReviewCount < 50)
            {
                _ReviewPanel.gameObject.SetActive(true);
            } else if(hDataManager.getInstance.iReviewCount < 100 && hDataManager.getInstance.iReviewCount >= 53
                )
            {
                _ReviewPanel.gameObject.SetActive(true);
            }
            else
            {
                // A pending multiplayer restart runs only on this branch, so it is postponed while
                // the review panel is shown.
                MultiRestartCheck();
            }
        }
        else
        {
            hDataManager.getInstance.bIsFirstStart = true;
        }

        // Sets the sound button sprite to match the saved flag and starts the menu music only when
        // sound is on.
        if(hDataManager.getInstance.bIsSound == true)
        {
            _SoundOnOffImg.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/4_sidemenu/side_bt_soundon");
            SoundManager.PlayBGM(_Bgm.GetComponent<AudioSource>().clip);
        }
        else
        {
            _SoundOnOffImg.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/4_sidemenu/side_bt_soundoff");
        }

    }

    void Update()
    {
        // Escape closes every popup that is open rather than only the top one; only when nothing
        // was open does it open the quit popup.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            bool anyPopupClosed = false;
            // FindObjectOfType returns only active objects, so this check finds the gift panel
            // only while it is shown.
            if (FindObjectOfType<RewardGiftpanel>() != null)
            {
                anyPopupClosed = true;

                FindObjectOfType<RewardGiftpanel>().gameObject.SetActive(false);
            }
            if (CrossPopup.activeSelf == true)
            {
                anyPopupClosed = true;
                FindObjectOfType<CrossPopup>().ClosePopup();
            }
            if (_shopBlackPanel.activeSelf == true)
            {
                anyPopupClosed = true;
                ShopClose();
            }
            if (_QuitPopupPanel.activeSelf == true)
            {
                anyPopupClosed = true;
                QuitPopupNo();
            }
            if (_GoogleSlidePanel.activeSelf == true)
            {
                anyPopupClosed = true;
                GoogleSlideDisAppear();
            }
            if (_OptionSlidePanel.activeSelf == true)
            {
                anyPopupClosed = true;
                OptionSlideDisAppear();
            }
            if (_MultiWaitingPanel.activeSelf == true)
            {
                anyPopupClosed = true;
                MultiCancelBt();
            }
            if (_EveryDayPanel.activeSelf == true)
            {
                anyPopupClosed = true;
                EveryDayOkBt();
            }
            if (ChallengePopupPanel.activeSelf == true)
            {
                anyPopupClosed = true;
                CloseChallengePopup();
            }
            if (_ReviewPanel.activeSelf == true)
            {
                anyPopupClosed = true;
                ReviewPopupNo();
            }
            if (_GoShopPanel.activeSelf == true)
            {
                anyPopupClosed = true;
                GoShopNoBt();
            }
            // The gift panel counts as closed even when its popup is not active, in which case
            // Escape does nothing more here and does not open the quit popup.
            if (_GiftRecvpanel.activeSelf == true)
            {
                anyPopupClosed = true;
                if (_GiftRecvPopup.activeSelf == true)
                {
                    FindObjectOfType<GiftAndEventTimer>().GiftPopupOk();
                }
            }

            // Reached only when none of the checks above found an open panel, so a second Escape
            // after closing popups is needed to ask about quitting.
            if (anyPopupClosed == false)
            {
                QuitPopupAppear();
            }
        }
    }

    /// <summary>
    /// Fade-in half of the blink loop: every 0.05 s it raises the alpha of the six images by 0.2
    /// and forces their RGB to white, then restarts itself by name until image 5 passes above 1 and
    /// hands over to EventDoubleBlink2.
    /// </summary>
    IEnumerator EventDoubleBlink1()
    {
        yield return new WaitForSeconds(0.05f);
        // At 0.2 per step, crossing the full 0 to 1 range takes at least five steps, about a
        // quarter of a second.
        for (int i = 0; i < 6; i++)
        {
            float BlinkAlpha = _doubleText[i].GetComponent<Image>().color.a;
            _doubleText[i].GetComponent<Image>().color = new Color(1, 1, 1, BlinkAlpha + 0.2f);
        }

        // Only image 5 is tested, so the other images are assumed to move in step with it.
        if (_doubleText[5].GetComponent<Image>().color.a <= 1)
            StartCoroutine("EventDoubleBlink1");
        else
            StartCoroutine("EventDoubleBlink2");
    }
    /// <summary>
    /// Fade-out half of the blink loop: lowers alpha by 0.2 every 0.05 s until image 5 drops below
    /// 0, then starts EventDoubleBlink1; the two coroutines keep passing control to each other
    /// until stopped by name in ChallengeWindowSwapBt.
    /// </summary>
    IEnumerator EventDoubleBlink2()
    {
        yield return new WaitForSeconds(0.05f);
        for (int i = 0; i < 6; i++)
        {
            float BlinkAlpha = _doubleText[i].GetComponent<Image>().color.a;
            _doubleText[i].GetComponent<Image>().color = new Color(1, 1, 1, BlinkAlpha - 0.2f);
        }

        // Starting by string name is what allows StopCoroutine with the same name to end the
        // chain.
        if (_doubleText[5].GetComponent<Image>().color.a >= 0)
            StartCoroutine("EventDoubleBlink2");
        else
            StartCoroutine("EventDoubleBlink1");
    }
    //샵의 가격표 이미지를 업그레이드 단계에 따라서 변경해줌
    void ShopPriceInit()
    {
        //이미지 셋팅
        if (hDataManager.getInstance.iBallNumUP == 0)
        {
            // Ball upgrade costs by current level: 0 costs 1000, 1 costs 2000, 2 costs 8000, and 3
            // or above is maxed.
            BallsPrice.GetComponent<Image>().sprite = price1000;
            BallsPrice.GetComponent<Image>().SetNativeSize();
        }
        else if (hDataManager.getInstance.iBallNumUP == 1)
        {
            BallsPrice.GetComponent<Image>().sprite = price2000;
            BallsPrice.GetComponent<Image>().SetNativeSize();
        }
        else if (hDataManager.getInstance.iBallNumUP == 2)
        {
            BallsPrice.GetComponent<Image>().sprite = price8000;
            BallsPrice.GetComponent<Image>().SetNativeSize();
        }
        else if (hDataManager.getInstance.iBallNumUP >= 3)
        {
            BallsPrice.GetComponent<Image>().sprite = priceMax;
            BallsPrice.GetComponent<Image>().SetNativeSize();
        }

        // Rim size costs by current level: 0 costs 1000, 1 costs 3000, 2 costs 10000, and 3 or
        // above is maxed.
        if (hDataManager.getInstance.iRimSizeUP == 0)
        {
            SizeupPrice.GetComponent<Image>().sprite = price1000;
            SizeupPrice.GetComponent<Image>().SetNativeSize();
        }
        else if (hDataManager.getInstance.iRimSizeUP == 1)
        {
            SizeupPrice.GetComponent<Image>().sprite = price3000;
            SizeupPrice.GetComponent<Image>().SetNativeSize();
        }
        else if (hDataManager.getInstance.iRimSizeUP == 2)
        {
            SizeupPrice.GetComponent<Image>().sprite = price10000;
            SizeupPrice.GetComponent<Image>().SetNativeSize();
        }
        else if (hDataManager.getInstance.iRimSizeUP >= 3)
        {
            SizeupPrice.GetComponent<Image>().sprite = priceMax;
            SizeupPrice.GetComponent<Image>().SetNativeSize();
        }


        // Bonus costs by current level: 0 costs 500, 1 costs 1000, 2 costs 3000, 3 costs 5000, 4
        // costs 10000, and 5 or above is maxed.
        if (hDataManager.getInstance.iBonusCoinUP == 0)
        {
            BonusPrice.GetComponent<Image>().sprite = price500;
            BonusPrice.GetComponent<Image>().SetNativeSize();
        }
        else if (hDataManager.getInstance.iBonusCoinUP == 1)
        {
            BonusPrice.GetComponent<Image>().sprite = price1000;
            BonusPrice.GetComponent<Image>().SetNativeSize();
        }
        else if (hDataManager.getInstance.iBonusCoinUP == 2)
        {
            BonusPrice.GetComponent<Image>().sprite = price3000;
            BonusPrice.GetComponent<Image>().SetNativeSize();
        }
        else if (hDataManager.getInstance.iBonusCoinUP == 3)
        {
            BonusPrice.GetComponent<Image>().sprite = price5000;
            BonusPrice.GetComponent<Image>().SetNativeSize();
        }
        else if (hDataManager.getInstance.iBonusCoinUP == 4)
        {
            BonusPrice.GetComponent<Image>().sprite = price10000;
            BonusPrice.GetComponent<Image>().SetNativeSize();
        }
        else if (hDataManager.getInstance.iBonusCoinUP >= 5)
        {
            BonusPrice.GetComponent<Image>().sprite = priceMax;
            BonusPrice.GetComponent<Image>().SetNativeSize();
        }
    }

    //스테이지를 선택하고 스테이지 시작 버튼을 누르면 실행됨. 스테이지 종류에 맞게 초기화 해준다.
    public void SelectStartStageBt()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }

        // CurrentSelectChallenge is 0 unless a ShowStage popup was opened since Start, so
        // iStageKind becomes 0 if this runs without one.
        hDataManager.getInstance.iStageKind = CurrentSelectChallenge;
        // Draws the iDestroyBallNum values for this run from the ball upgrade level; see
        // BallNumCheck.
        BallNumCheck();
        // Fixed starting values for every challenge run: stage level 1, 40 seconds, target score
        // 30 and rim speed 0.4.
        hDataManager.getInstance.iGoalCount = 0;
        hDataManager.getInstance.iStageLevel = 1;
        hDataManager.getInstance.fLeftTime = 40;

        hDataManager.getInstance.iPurposeScore = 30;
        hDataManager.getInstance.fRimSpeed = 0.4f;
        hDataManager.getInstance.bHighScoreNew = false;

        // Each challenge start advances the counter that decides when Start shows the review
        // prompt.
        hDataManager.getInstance.iReviewCount++;
        // Saved here, before diaContinueCount and iMainMenuTapCount change, so those two are not
        // written by this call.
        hDataManager.getInstance.SaveData();

        hDataManager.getInstance.diaContinueCount = 1;

        hDataManager.getInstance.iMainMenuTapCount++;
        // Disabling the Button component stops further clicks on the start view from reaching its
        // handlers while the scene loads.
        startPopupBg.GetComponent<Button>().enabled = false;
        SceneManager.LoadScene((int)SCENENUM.Scene_InGame);
    }
    /// <summary>
    /// Stage 1 has no lock check and always shows the start view.
    /// </summary>
    public void ShowStage_1_Popup()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        ChallengePopupPanel.gameObject.SetActive(true);
        startPopupBg.gameObject.SetActive(true);
        startPopupBg.GetComponent<ChallengeStartBg>().SetPopup(1);
        unLockPopupBg.gameObject.SetActive(false);
        CurrentSelectChallenge = 1;
    }
    /// <summary>
    /// Stages 2 to 6 share one pattern: stage n is open when iOpenStage is greater than n minus 1,
    /// so iOpenStage 3 opens stages 1 to 3 and shows the unlock view for 4 to 6.
    /// </summary>
    public void ShowStage_2_Popup()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        // Set before the lock test so OpenChallengStage knows which stage to unlock if the player
        // buys it from the unlock view.
        CurrentSelectChallenge = 2;
        if (hDataManager.getInstance.iOpenStage > 1)
        {
            ChallengePopupPanel.gameObject.SetActive(true);
            startPopupBg.gameObject.SetActive(true);
            startPopupBg.GetComponent<ChallengeStartBg>().SetPopup(2);
            unLockPopupBg.gameObject.SetActive(false);
        }
        else
        {
            ChallengePopupPanel.gameObject.SetActive(true);
            startPopupBg.gameObject.SetActive(false);
            unLockPopupBg.gameObject.SetActive(true);
            unLockPopupBg.GetComponent<ChallengeOpenBg>().SetPopup(2);
        }
    }
    public void ShowStage_3_Popup()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        CurrentSelectChallenge = 3;
        if (hDataManager.getInstance.iOpenStage > 2)
        {
            ChallengePopupPanel.gameObject.SetActive(true);
            startPopupBg.gameObject.SetActive(true);
            startPopupBg.GetComponent<ChallengeStartBg>().SetPopup(3);
            unLockPopupBg.gameObject.SetActive(false);
        }
        else
        {
            ChallengePopupPanel.gameObject.SetActive(true);
            startPopupBg.gameObject.SetActive(false);
            unLockPopupBg.gameObject.SetActive(true);
            unLockPopupBg.GetComponent<ChallengeOpenBg>().SetPopup(3);
        }
    }

    public void ShowStage_4_Popup()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        
        CurrentSelectChallenge = 4;
        if (hDataManager.getInstance.iOpenStage > 3)
        {
            ChallengePopupPanel.gameObject.SetActive(true);
            startPopupBg.gameObject.SetActive(true);
            startPopupBg.GetComponent<ChallengeStartBg>().SetPopup(4);
            unLockPopupBg.gameObject.SetActive(false);
        }
        else
        {
            ChallengePopupPanel.gameObject.SetActive(true);
            startPopupBg.gameObject.SetActive(false);
            unLockPopupBg.gameObject.SetActive(true);
            unLockPopupBg.GetComponent<ChallengeOpenBg>().SetPopup(4);
        }
    }
    public void ShowStage_5_Popup()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        CurrentSelectChallenge = 5;
        if (hDataManager.getInstance.iOpenStage > 4)
        {
            ChallengePopupPanel.gameObject.SetActive(true);
            startPopupBg.gameObject.SetActive(true);
            startPopupBg.GetComponent<ChallengeStartBg>().SetPopup(5);
            unLockPopupBg.gameObject.SetActive(false);
        }
        else
        {
            ChallengePopupPanel.gameObject.SetActive(true);
            startPopupBg.gameObject.SetActive(false);
            unLockPopupBg.gameObject.SetActive(true);
            unLockPopupBg.GetComponent<ChallengeOpenBg>().SetPopup(5);
        }
    }
    public void ShowStage_6_Popup()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        CurrentSelectChallenge = 6;
        if (hDataManager.getInstance.iOpenStage > 5)
        {
            ChallengePopupPanel.gameObject.SetActive(true);
            startPopupBg.gameObject.SetActive(true);
            startPopupBg.GetComponent<ChallengeStartBg>().SetPopup(6);
            unLockPopupBg.gameObject.SetActive(false);
            CurrentSelectChallenge = 6;
        }
        else
        {
            ChallengePopupPanel.gameObject.SetActive(true);
            startPopupBg.gameObject.SetActive(false);
            unLockPopupBg.gameObject.SetActive(true);
            unLockPopupBg.GetComponent<ChallengeOpenBg>().SetPopup(6);
        }
    }
    /// <summary>
    /// Hides the container and both inner views so the next ShowStage call starts from a clean
    /// state.
    /// </summary>
    public void CloseChallengePopup()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        ChallengePopupPanel.SetActive(false);
        startPopupBg.SetActive(false);
        unLockPopupBg.SetActive(false);
    }
    /// <summary>
    /// Unlock purchase for CurrentSelectChallenge, paid in coins: stage 2 costs 5000, 3 costs
    /// 10000, 4 costs 50000, 5 costs 500000 and 6 costs 5000000; values outside 2 to 6 do nothing.
    /// </summary>
    public void OpenChallengStage()
    {
        switch (CurrentSelectChallenge)
        {
            case 1:
                break;
            case 2:
                // With enough coins: deduct, set iOpenStage to this stage, reopen the popup (which
                // now shows the start view), refresh the high score images, save and report the
                // achievement.
                if (hDataManager.getInstance.iCoin >= 5000)
                {
                    ///////////코인 감소////
                    if (hDataManager.getInstance.bIsSound == true)
                    {
                        _Audio.clip = buttonSound;
                        _Audio.Play();
                    }
                    // For example, 7000 coins buying stage 2 leaves 2000 coins and iOpenStage 2.
                    hDataManager.getInstance.iCoin -= 5000;
                    hDataManager.getInstance.iOpenStage = 2;
                    // Called after iOpenStage changes so the lock test inside passes and the start
                    // view replaces the unlock view.
                    ShowStage_2_Popup();
                    // The high score displays of this stage and the next are refreshed and their
                    // parent buttons enabled; both objects must be active, since FindObjectOfType
                    // returns only active ones.
                    Stage_two_highScore StageTwoHighScore = FindObjectOfType<Stage_two_highScore>();
                    Stage_three_highScore StageThreeHighScore = FindObjectOfType<Stage_three_highScore>();
                    StageTwoHighScore.ImageSetting();
                    StageTwoHighScore.GetComponentInParent<Button>().enabled = true;
                    StageThreeHighScore.ImageSetting();
                    StageThreeHighScore.GetComponentInParent<Button>().enabled = true;
                    // Saves only after both coins and iOpenStage have changed, so the purchase is
                    // stored in one write.
                    hDataManager.getInstance.SaveData();
                    hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_2nd_Thema_open);
                }
                else
                {
                    if (hDataManager.getInstance.bIsSound == true)
                    {
                        _Audio.clip = unLockFail;
                        _Audio.Play();
                    }
                  
                    // Only the container is hidden here; the inner views keep their state until
                    // the next ShowStage or CloseChallengePopup call.
                    ChallengePopupPanel.SetActive(false);
                    _GoShopPanel.SetActive(true);
                }
                break;
            case 3:
                if (hDataManager.getInstance.iCoin >= 10000)
                {
                    if (hDataManager.getInstance.bIsSound == true)
                    {
                        _Audio.clip = buttonSound;
                        _Audio.Play();
                    }

                    hDataManager.getInstance.iCoin -= 10000;
                    hDataManager.getInstance.iOpenStage = 3;

                    ShowStage_3_Popup();
                    Stage_three_highScore StageThreeHighScore = FindObjectOfType<Stage_three_highScore>();
                    Stage_four_highScore StageFourHighScore = FindObjectOfType<Stage_four_highScore>();
                    StageThreeHighScore.ImageSetting();
                    StageThreeHighScore.GetComponentInParent<Button>().enabled = true;
                    StageFourHighScore.ImageSetting();
                    StageFourHighScore.GetComponentInParent<Button>().enabled = true;
                    hDataManager.getInstance.SaveData();

                    hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_3rd_Thema_open);
                }
                else
                {
                    if (hDataManager.getInstance.bIsSound == true)
                    {
                        _Audio.clip = unLockFail;
                        _Audio.Play();
                    }
                    ChallengePopupPanel.SetActive(false);
                    _GoShopPanel.SetActive(true);
                }
                break;
            case 4:
                if (hDataManager.getInstance.iCoin >= 50000)
                {
                    if (hDataManager.getInstance.bIsSound == true)
                    {
                        _Audio.clip = buttonSound;
                        _Audio.Play();
                    }

                    hDataManager.getInstance.iCoin -= 50000;

                    hDataManager.getInstance.iOpenStage = 4;
                    ShowStage_4_Popup();
                    Stage_four_highScore StageFourHighScore = FindObjectOfType<Stage_four_highScore>();
                    Stage_five_highScore StageFiveHighScore = FindObjectOfType<Stage_five_highScore>();
                    StageFourHighScore.ImageSetting();
                    StageFourHighScore.GetComponentInParent<Button>().enabled = true;
                    StageFiveHighScore.ImageSetting();
                    StageFiveHighScore.GetComponentInParent<Button>().enabled = true;
                    hDataManager.getInstance.SaveData();

                    hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_4st_Thema_open);
                }
                else
                {
                    if (hDataManager.getInstance.bIsSound == true)
                    {
                        _Audio.clip = unLockFail;
                        _Audio.Play();
                    }
                    ChallengePopupPanel.SetActive(false);
                    _GoShopPanel.SetActive(true);
                }
                break;
            case 5:
                if (hDataManager.getInstance.iCoin >= 500000)
                {
                    if (hDataManager.getInstance.bIsSound == true)
                    {
                        _Audio.clip = buttonSound;
                        _Audio.Play();
                    }


                    hDataManager.getInstance.iCoin -= 500000;
                    hDataManager.getInstance.iOpenStage = 5;
                    ShowStage_5_Popup();
                    Stage_five_highScore StageFiveHighScore = FindObjectOfType<Stage_five_highScore>();
                    Stage_six_highScore StageSixHighScore = FindObjectOfType<Stage_six_highScore>();
                    StageFiveHighScore.ImageSetting();
                    StageFiveHighScore.GetComponentInParent<Button>().enabled = true;
                    StageSixHighScore.ImageSetting();
                    StageSixHighScore.GetComponentInParent<Button>().enabled = true;
                    hDataManager.getInstance.SaveData();

                    hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_5st_Thema_open);
                }
                else
                {
                    if (hDataManager.getInstance.bIsSound == true)
                    {
                        _Audio.clip = unLockFail;
                        _Audio.Play();
                    }
                    ChallengePopupPanel.SetActive(false);
                    _GoShopPanel.SetActive(true);
                }
                break;
            case 6:
                if (hDataManager.getInstance.iCoin >= 5000000)
                {
                    if (hDataManager.getInstance.bIsSound == true)
                    {
                        _Audio.clip = buttonSound;
                        _Audio.Play();
                    }


                    hDataManager.getInstance.iCoin -= 5000000;
                    hDataManager.getInstance.iOpenStage = 6;
                    // Stage 6 is the last, so only its own high score display is refreshed.
                    ShowStage_6_Popup();
                    Stage_six_highScore StageSixHighScore = FindObjectOfType<Stage_six_highScore>();
                    StageSixHighScore.ImageSetting();
                    StageSixHighScore.GetComponentInParent<Button>().enabled = true;
                    hDataManager.getInstance.SaveData();
                    hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_6st_Thema_open);
                }
                else
                {
                    if (hDataManager.getInstance.bIsSound == true)
                    {
                        _Audio.clip = unLockFail;
                        _Audio.Play();
                    }
                    ChallengePopupPanel.SetActive(false);
                    _GoShopPanel.SetActive(true);
                }
                break;
        }
    }

    /// <summary>
    /// Closes every other open panel, refreshes prices, shows the shop and selects the tab by
    /// index: 0 diamonds, 1 coins, 2 upgrades; any other index keeps whichever tab was last
    /// selected.
    /// </summary>
    public void ShopOpen(int tapKind)
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }

        if (FindObjectOfType<RewardGiftpanel>() != null)
        {
            FindObjectOfType<RewardGiftpanel>().gameObject.SetActive(false);
        }


        if (CrossPopup.activeSelf == true)
        {
            FindObjectOfType<CrossPopup>().ClosePopup();
        }

        // When the shop is already open it is closed first and reopened below, which replays the
        // sounds and resets the tab.
        if (_shopBlackPanel.activeSelf == true)
        {
            ShopClose();
        }

        if (_QuitPopupPanel.activeSelf == true)
        {
            QuitPopupNo();
        }

        if (_GoogleSlidePanel.activeSelf == true)
        {
            GoogleSlideDisAppear();
        }
        if (_OptionSlidePanel.activeSelf == true)
        {
            OptionSlideDisAppear();
        }
        if (_MultiWaitingPanel.activeSelf == true)
        {
            MultiCancelBt();
        }
        if (_EveryDayPanel.activeSelf == true)
        {
            EveryDayOkBt();
        }

        if (ChallengePopupPanel.activeSelf == true)
        {
            CloseChallengePopup();
        }
        if (_ReviewPanel.activeSelf == true)
        {
            ReviewPopupNo();
        }
        if (_GiftRecvpanel.activeSelf == true)
        {
            if (_GiftRecvPopup.activeSelf == true)
            {
                FindObjectOfType<GiftAndEventTimer>().GiftPopupOk();
            }
        }
            // Refreshed on each open, so the price labels match levels that may have changed
            // elsewhere.
            ShopPriceInit();
        _shopBlackPanel.gameObject.SetActive(true);
        // Hidden here because this panel's own button is one of the ways into the shop.
        _GoShopPanel.gameObject.SetActive(false);
        switch (tapKind)
        {
            case 0:
                ShopDiaTap();
                break;
            case 1:
                ShopCoinTap();
                break;
            case 2:
                ShopUpgradeTap();
                break;
        }
    }
    public void ShopClose()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        _shopBlackPanel.gameObject.SetActive(false);
    }
    /// <summary>
    /// Marks the diamond tab as selected: its button gets the selected sprite and sits at y 434, 4
    /// units above the unselected buttons at 430.
    /// </summary>
    public void ShopDiaTap()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        _shopDiaTap.gameObject.SetActive(true);
        _shopCoinTap.gameObject.SetActive(false);
        _shopUpgradeTap.gameObject.SetActive(false);
        DiaTapbt.GetComponent<Image>().sprite = DiaTapImg2;
        DiaTapbt.GetComponent<Image>().SetNativeSize();
        // Only the y of the local position changes; x and z keep their scene values.
        Vector3 diaTabPos = DiaTapbt.GetComponent<Transform>().localPosition;
        diaTabPos.y = 434;
        DiaTapbt.GetComponent<Transform>().localPosition = diaTabPos;

        CoinTapbt.GetComponent<Image>().sprite = CoinTapImg1;
        CoinTapbt.GetComponent<Image>().SetNativeSize();
        Vector3 coinTabPos = CoinTapbt.GetComponent<Transform>().localPosition;
        coinTabPos.y = 430;
        CoinTapbt.GetComponent<Transform>().localPosition = coinTabPos;

        UpTapbt.GetComponent<Image>().sprite = UpTapImg1;
        UpTapbt.GetComponent<Image>().SetNativeSize();
        Vector3 upTabPos = UpTapbt.GetComponent<Transform>().localPosition;
        upTabPos.y = 430;
        UpTapbt.GetComponent<Transform>().localPosition = upTabPos;
    }
    /// <summary>
    /// Same layout rule as ShopDiaTap with the coin tab raised to 434 and the others at 430.
    /// </summary>
    public void ShopCoinTap()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        _shopDiaTap.gameObject.SetActive(false);
        _shopCoinTap.gameObject.SetActive(true);
        _shopUpgradeTap.gameObject.SetActive(false);
        DiaTapbt.GetComponent<Image>().sprite = DiaTapImg1;
        DiaTapbt.GetComponent<Image>().SetNativeSize();
        Vector3 diaTabPos = DiaTapbt.GetComponent<Transform>().localPosition;
        diaTabPos.y = 430;
        DiaTapbt.GetComponent<Transform>().localPosition = diaTabPos;

        CoinTapbt.GetComponent<Image>().sprite = CoinTapImg2;
        CoinTapbt.GetComponent<Image>().SetNativeSize();
        Vector3 coinTabPos = CoinTapbt.GetComponent<Transform>().localPosition;
        coinTabPos.y = 434;
        CoinTapbt.GetComponent<Transform>().localPosition = coinTabPos;

        UpTapbt.GetComponent<Image>().sprite = UpTapImg1;
        UpTapbt.GetComponent<Image>().SetNativeSize();
        Vector3 upTabPos = UpTapbt.GetComponent<Transform>().localPosition;
        upTabPos.y = 430;
        UpTapbt.GetComponent<Transform>().localPosition = upTabPos;
    }
    /// <summary>
    /// Same layout rule with the upgrade tab raised to 434 and the others at 430.
    /// </summary>
    public void ShopUpgradeTap()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        _shopDiaTap.gameObject.SetActive(false);
        _shopCoinTap.gameObject.SetActive(false);
        _shopUpgradeTap.gameObject.SetActive(true);
        DiaTapbt.GetComponent<Image>().sprite = DiaTapImg1;
        DiaTapbt.GetComponent<Image>().SetNativeSize();
        Vector3 diaTabPos = DiaTapbt.GetComponent<Transform>().localPosition;
        diaTabPos.y = 430;
        DiaTapbt.GetComponent<Transform>().localPosition = diaTabPos;

        CoinTapbt.GetComponent<Image>().sprite = CoinTapImg1;
        CoinTapbt.GetComponent<Image>().SetNativeSize();
        Vector3 coinTabPos = CoinTapbt.GetComponent<Transform>().localPosition;
        coinTabPos.y = 430;
        CoinTapbt.GetComponent<Transform>().localPosition = coinTabPos;

        UpTapbt.GetComponent<Image>().sprite = UpTapImg2;
        UpTapbt.GetComponent<Image>().SetNativeSize();
        Vector3 upTabPos = UpTapbt.GetComponent<Transform>().localPosition;
        upTabPos.y = 434;
        UpTapbt.GetComponent<Transform>().localPosition = upTabPos;
    }
    /// <summary>
    /// Diamond packs are requested through JniMessage with product indexes 0 to 5 as the second
    /// argument; nothing here changes iDiamond, so the balance is updated outside this method.
    /// </summary>
    public void BuyDia_1()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        hNetworkMessage.getInstance.JniMessage(125, 0); //(거래-아이템구매)
    }
    public void BuyDia_2()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        hNetworkMessage.getInstance.JniMessage(125, 1);
    }
    public void BuyDia_3()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        hNetworkMessage.getInstance.JniMessage(125, 2);
    }
    public void BuyDia_4()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        hNetworkMessage.getInstance.JniMessage(125, 3);
    }
    public void BuyDia_5()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        hNetworkMessage.getInstance.JniMessage(125, 4);
    }
    public void BuyDia_6()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        hNetworkMessage.getInstance.JniMessage(125, 5);
    }


    /// <summary>
    /// Coin packs trade diamonds for coins at fixed rates; when the balance is short the diamond
    /// tab opens instead, and nothing is deducted.
    /// </summary>
    public void BuyCoin_1()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        // 200 diamonds for 10000 coins, that is 50 coins per diamond.
        if (hDataManager.getInstance.iDiamond >= 200)
        {
            hDataManager.getInstance.iDiamond -= 200;
            hDataManager.getInstance.iCoin += 10000;
            hDataManager.getInstance.SaveData();
        }
        else
        {
            ShopDiaTap();
        }
    }
    public void BuyCoin_2()
    {

        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        // 400 diamonds for 20000 coins, also 50 coins per diamond.
        if (hDataManager.getInstance.iDiamond >= 400)
        {
            hDataManager.getInstance.iDiamond -= 400;
            hDataManager.getInstance.iCoin += 20000;
            hDataManager.getInstance.SaveData();
        }
        else
        {
            ShopDiaTap();
        }
    }
    public void BuyCoin_3()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        // 800 diamonds for 44000 coins, 55 coins per diamond.
        if (hDataManager.getInstance.iDiamond >= 800)
        {
            hDataManager.getInstance.iDiamond -= 800;
            hDataManager.getInstance.iCoin += 44000;
            hDataManager.getInstance.SaveData();
        }
        else
        {
            ShopDiaTap();
        }
    }
    public void BuyCoin_4()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        // 1000 diamonds for 60000 coins, 60 coins per diamond.
        if (hDataManager.getInstance.iDiamond >= 1000)
        {
            hDataManager.getInstance.iDiamond -= 1000;
            hDataManager.getInstance.iCoin += 60000;
            hDataManager.getInstance.SaveData();
        }
        else
        {
            ShopDiaTap();
        }
    }
    public void BuyCoin_5()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        // 2000 diamonds for 130000 coins, 65 coins per diamond.
        if (hDataManager.getInstance.iDiamond >= 2000)
        {
            hDataManager.getInstance.iDiamond -= 2000;
            hDataManager.getInstance.iCoin += 130000;
            hDataManager.getInstance.SaveData();
        }
        else
        {
            ShopDiaTap();
        }
    }
    public void BuyCoin_6()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        // 5000 diamonds for 420000 coins, 84 coins per diamond, the best rate of the six packs.
        if (hDataManager.getInstance.iDiamond >= 5000)
        {
            hDataManager.getInstance.iDiamond -= 5000;
            hDataManager.getInstance.iCoin += 420000;
            hDataManager.getInstance.SaveData();
        }
        else
        {
            ShopDiaTap();
        }
    }
    /// <summary>
    /// Raises iBallNumUP by one level for diamonds; at level 3 or above no branch matches and the
    /// call does nothing, not even a sound.
    /// </summary>
    public void BuyUpBalls() //구슬갯수 업그레이드 버튼
    {
        // Each level branch checks the cost of that level, deducts it, stores the new level and
        // saves, then shows the next level's price and asks BallsLvIcon to update its image.
        if (hDataManager.getInstance.iBallNumUP == 0)
        {
            if (hDataManager.getInstance.iDiamond >= 1000)
            {
                if (hDataManager.getInstance.bIsSound == true)
                {
                    _Audio.clip = UpgradeSound;
                    _Audio.Play();
                }
                // For example, 1500 diamonds at level 0 leaves 500 diamonds and level 1, and the
                // label moves to the 2000 price.
                hDataManager.getInstance.iDiamond -= 1000;
                hDataManager.getInstance.iBallNumUP = 1;
                hDataManager.getInstance.SaveData();
                BallsPrice.GetComponent<Image>().sprite = price2000;
                BallsPrice.GetComponent<Image>().SetNativeSize();
                FindObjectOfType<BallsLvIcon>().TransImage();
            }
            else
            {
                // When diamonds are short the button sound plays instead of the upgrade sound and
                // the shop switches to the diamond tab.
                if (hDataManager.getInstance.bIsSound == true)
                {
                    _Audio.clip = buttonSound;
                    _Audio.Play();
                }
                ShopDiaTap();
            }
        }
        else if (hDataManager.getInstance.iBallNumUP == 1)
        {
            if (hDataManager.getInstance.iDiamond >= 2000)
            {
                if (hDataManager.getInstance.bIsSound == true)
                {
                    _Audio.clip = UpgradeSound;
                    _Audio.Play();
                }
                hDataManager.getInstance.iDiamond -= 2000;
                hDataManager.getInstance.iBallNumUP = 2;
                hDataManager.getInstance.SaveData();
                BallsPrice.GetComponent<Image>().sprite = price8000;
                BallsPrice.GetComponent<Image>().SetNativeSize();
                FindObjectOfType<BallsLvIcon>().TransImage();
            }
            else
            {
                if (hDataManager.getInstance.bIsSound == true)
                {
                    _Audio.clip = buttonSound;
                    _Audio.Play();
                }
                ShopDiaTap();
            }
        }
        else if (hDataManager.getInstance.iBallNumUP == 2)
        {
            if (hDataManager.getInstance.iDiamond >= 8000)
            {
                if (hDataManager.getInstance.bIsSound == true)
                {
                    _Audio.clip = UpgradeSound;
                    _Audio.Play();
                }
                hDataManager.getInstance.iDiamond -= 8000;
                hDataManager.getInstance.iBallNumUP = 3;
                hDataManager.getInstance.SaveData();
                BallsPrice.GetComponent<Image>().sprite = priceMax;
                BallsPrice.GetComponent<Image>().SetNativeSize();
                FindObjectOfType<BallsLvIcon>().TransImage();
            }
            else
            {
                if (hDataManager.getInstance.bIsSound == true)
                {
                    _Audio.clip = buttonSound;
                    _Audio.Play();
                }
                ShopDiaTap();
            }
        }
    }
    /// <summary>
    /// Same flow as BuyUpBalls for iRimSizeUP with costs 1000, 3000 and 10000; level 3 or above
    /// does nothing.
    /// </summary>
    public void BuyUpSize() //판 크기 업그레이드 버튼
    {
        if (hDataManager.getInstance.iRimSizeUP == 0)
        {
            if (hDataManager.getInstance.iDiamond >= 1000)
            {
                if (hDataManager.getInstance.bIsSound == true)
                {
                    _Audio.clip = UpgradeSound;
                    _Audio.Play();
                }
                hDataManager.getInstance.iDiamond -= 1000;
                hDataManager.getInstance.iRimSizeUP = 1;
                hDataManager.getInstance.SaveData();
                SizeupPrice.GetComponent<Image>().sprite = price3000;
                SizeupPrice.GetComponent<Image>().SetNativeSize();
                FindObjectOfType<SizeUpLvIcon>().TransImage();
            }
            else
            {
                if (hDataManager.getInstance.bIsSound == true)
                {
                    _Audio.clip = buttonSound;
                    _Audio.Play();
                }
                ShopDiaTap();
            }
        }
        else if (hDataManager.getInstance.iRimSizeUP == 1)
        {
            if (hDataManager.getInstance.iDiamond >= 3000)
            {
                if (hDataManager.getInstance.bIsSound == true)
                {
                    _Audio.clip = UpgradeSound;
                    _Audio.Play();
                }
                hDataManager.getInstance.iDiamond -= 3000;
                hDataManager.getInstance.iRimSizeUP = 2;
                hDataManager.getInstance.SaveData();
                SizeupPrice.GetComponent<Image>().sprite = price10000;
                SizeupPrice.GetComponent<Image>().SetNativeSize();
                FindObjectOfType<SizeUpLvIcon>().TransImage();
            }
            else
            {
                if (hDataManager.getInstance.bIsSound == true)
                {
                    _Audio.clip = buttonSound;
                    _Audio.Play();
                }
                ShopDiaTap();
            }
        }
        else if (hDataManager.getInstance.iRimSizeUP == 2)
        {
            if (hDataManager.getInstance.iDiamond >= 10000)
            {
                if (hDataManager.getInstance.bIsSound == true)
                {
                    _Audio.clip = UpgradeSound;
                    _Audio.Play();
                }
                hDataManager.getInstance.iDiamond -= 10000;
                hDataManager.getInstance.iRimSizeUP = 3;
                hDataManager.getInstance.SaveData();
                SizeupPrice.GetComponent<Image>().sprite = priceMax;
                SizeupPrice.GetComponent<Image>().SetNativeSize();
                FindObjectOfType<SizeUpLvIcon>().TransImage();
            }
            else
            {
                if (hDataManager.getInstance.bIsSound == true)
                {
                    _Audio.clip = buttonSound;
                    _Audio.Play();
                }
                ShopDiaTap();
            }
        }
    }
    /// <summary>
    /// Same flow for iBonusCoinUP over five levels with costs 500, 1000, 3000, 5000 and 10000;
    /// level 5 or above matches no case and does nothing.
    /// </summary>
    public void BuyUpBonus() //코인, 보석 보너스 업그레이드 버튼
    {
        switch (hDataManager.getInstance.iBonusCoinUP)
        {
            case 0:
                if (hDataManager.getInstance.iDiamond >= 500)
                {
                    if (hDataManager.getInstance.bIsSound == true)
                    {
                        _Audio.clip = UpgradeSound;
                        _Audio.Play();
                    }
                    hDataManager.getInstance.iDiamond -= 500;
                    hDataManager.getInstance.iBonusCoinUP = 1;
                    hDataManager.getInstance.SaveData();
                    BonusPrice.GetComponent<Image>().sprite = price1000;
                    BonusPrice.GetComponent<Image>().SetNativeSize();
                    FindObjectOfType<BonusLvIcon>().TransImage();
                }
                else
                {
                    if (hDataManager.getInstance.bIsSound == true)
                    {
                        _Audio.clip = buttonSound;
                        _Audio.Play();
                    }
                    ShopDiaTap();
                }
                break;
            case 1:
                if (hDataManager.getInstance.iDiamond >= 1000)
                {
                    if (hDataManager.getInstance.bIsSound == true)
                    {
                        _Audio.clip = UpgradeSound;
                        _Audio.Play();
                    }
                    hDataManager.getInstance.iDiamond -= 1000;
                    hDataManager.getInstance.iBonusCoinUP = 2;
                    hDataManager.getInstance.SaveData();
                    BonusPrice.GetComponent<Image>().sprite = price3000;
                    BonusPrice.GetComponent<Image>().SetNativeSize();
                    FindObjectOfType<BonusLvIcon>().TransImage();
                }
                else
                {
                    if (hDataManager.getInstance.bIsSound == true)
                    {
                        _Audio.clip = buttonSound;
                        _Audio.Play();
                    }
                    ShopDiaTap();
                }
                break;
            case 2:
                if (hDataManager.getInstance.iDiamond >= 3000)
                {
                    if (hDataManager.getInstance.bIsSound == true)
                    {
                        _Audio.clip = UpgradeSound;
                        _Audio.Play();
                    }
                    hDataManager.getInstance.iDiamond -= 3000;
                    hDataManager.getInstance.iBonusCoinUP = 3;
                    hDataManager.getInstance.SaveData();
                    BonusPrice.GetComponent<Image>().sprite = price5000;
                    BonusPrice.GetComponent<Image>().SetNativeSize();
                    FindObjectOfType<BonusLvIcon>().TransImage();
                }
                else
                {
                    if (hDataManager.getInstance.bIsSound == true)
                    {
                        _Audio.clip = buttonSound;
                        _Audio.Play();
                    }
                    ShopDiaTap();
                }
                break;
            case 3:
                if (hDataManager.getInstance.iDiamond >= 5000)
                {
                    if (hDataManager.getInstance.bIsSound == true)
                    {
                        _Audio.clip = UpgradeSound;
                        _Audio.Play();
                    }
                    hDataManager.getInstance.iDiamond -= 5000;
                    hDataManager.getInstance.iBonusCoinUP = 4;
                    hDataManager.getInstance.SaveData();
                    BonusPrice.GetComponent<Image>().sprite = price10000;
                    BonusPrice.GetComponent<Image>().SetNativeSize();
                    FindObjectOfType<BonusLvIcon>().TransImage();
                }
                else
                {
                    if (hDataManager.getInstance.bIsSound == true)
                    {
                        _Audio.clip = buttonSound;
                        _Audio.Play();
                    }
                    ShopDiaTap();
                }
                break;
            case 4:
                if (hDataManager.getInstance.iDiamond >= 10000)
                {
                    if (hDataManager.getInstance.bIsSound == true)
                    {
                        _Audio.clip = UpgradeSound;
                        _Audio.Play();
                    }
                    hDataManager.getInstance.iDiamond -= 10000;
                    hDataManager.getInstance.iBonusCoinUP = 5;
                    hDataManager.getInstance.SaveData();
                    BonusPrice.GetComponent<Image>().sprite = priceMax;
                    BonusPrice.GetComponent<Image>().SetNativeSize();
                    FindObjectOfType<BonusLvIcon>().TransImage();
                }
                else
                {
                    if (hDataManager.getInstance.bIsSound == true)
                    {
                        _Audio.clip = buttonSound;
                        _Audio.Play();
                    }
                    ShopDiaTap();
                }
                break;
        }
    }
    //게임을 종료하기 전 팝업창 보여줌.
    public void QuitPopupAppear()
    {
        // Showing the quit popup sends MSG_SHOWMIDAD and hiding it in QuitPopupNo sends
        // MSG_HIDEMIDAD, so the two messages come in pairs as long as the popup closes through
        // QuitPopupNo.
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = pupupOpenSound;
            _Audio.Play();
        }
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SHOWMIDAD, 0, 0);
        _QuitPopupPanel.gameObject.SetActive(true);

    }
    //종료 x
    public void QuitPopupNo()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HIDEMIDAD, 0, 0);
        _QuitPopupPanel.gameObject.SetActive(false);
    }

    //게임 종료.
    public void AppQuit()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        // Application.Quit has no effect in the editor, so this only closes a built player.
        Application.Quit();
    }

    //////////////////////////////////SlideMenu Call//////////////////////////////////
    public void GoogleSlideAppear()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        bool anyPopupClosed = false;
        if (FindObjectOfType<RewardGiftpanel>() != null)
        {
            anyPopupClosed = true;

            FindObjectOfType<RewardGiftpanel>().gameObject.SetActive(false);
        }
        if (CrossPopup.activeSelf == true)
        {
            anyPopupClosed = true;
            FindObjectOfType<CrossPopup>().ClosePopup();
        }
        if (_shopBlackPanel.activeSelf == true)
        {
            anyPopupClosed = true;
            ShopClose();
        }
        if (_QuitPopupPanel.activeSelf == true)
        {
            anyPopupClosed = true;
            QuitPopupNo();
        }
        if (_GoogleSlidePanel.activeSelf == true)
        {
            anyPopupClosed = true;
            GoogleSlideDisAppear();
        }

        if (_MultiWaitingPanel.activeSelf == true)
        {
            anyPopupClosed = true;
            MultiCancelBt();
        }
        if (_EveryDayPanel.activeSelf == true)
        {
            anyPopupClosed = true;
            EveryDayOkBt();
        }
        if (ChallengePopupPanel.activeSelf == true)
        {
            anyPopupClosed = true;
            CloseChallengePopup();
        }
        if (_ReviewPanel.activeSelf == true)
        {
            anyPopupClosed = true;
            ReviewPopupNo();
        }
        if (_GoShopPanel.activeSelf == true)
        {
            anyPopupClosed = true;
            GoShopNoBt();
        }
        if (_GiftRecvpanel.activeSelf == true)
        {
            anyPopupClosed = true;
            if (_GiftRecvPopup.activeSelf == true)
            {
                FindObjectOfType<GiftAndEventTimer>().GiftPopupOk();
            }
        }
        

        // Activated before SlideAppear is called, because FindObjectOfType below only finds the
        // GoogleSlide component on an active object.
        _GoogleSlidePanel.gameObject.SetActive(true);

        // The slide's multiplayer button is usable only while the challenge tab is showing, since
        // its job is to switch to the multiplayer tab; otherwise it is greyed to 0.4 and its
        // Button disabled.
        if (challengeTap.activeSelf == true)
        {
            _SlideMultiBt.GetComponent<Image>().color = new Color(1, 1, 1);
            _SlideMultiBt.GetComponentInParent<Button>().enabled = true;
        }
        else
        {
            _SlideMultiBt.GetComponent<Image>().color = new Color(0.4f, 0.4f, 0.4f);
            _SlideMultiBt.GetComponentInParent<Button>().enabled = false;
        }

    FindObjectOfType<GoogleSlide>().SlideAppear();
    }
    public void GoogleSlideDisAppear()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        // The panel stays active here; hiding it is left to the GoogleSlide component.
        FindObjectOfType<GoogleSlide>().SlideDisAppear();
    }

    /// <summary>
    /// Closes every other open panel, then shows the option slide; unlike GoogleSlideAppear it does
    /// not close the option slide itself first.
    /// </summary>
    public void OptionSlideAppear()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }

        if (FindObjectOfType<RewardGiftpanel>() != null)
        {
            FindObjectOfType<RewardGiftpanel>().gameObject.SetActive(false);
        }
        if (CrossPopup.activeSelf == true)
        {
            FindObjectOfType<CrossPopup>().ClosePopup();
        }
        if (_shopBlackPanel.activeSelf == true)
        {
            ShopClose();
        }
        if (_QuitPopupPanel.activeSelf == true)
        {
            QuitPopupNo();
        }
        if (_GoogleSlidePanel.activeSelf == true)
        {
            GoogleSlideDisAppear();
        }
        if (_MultiWaitingPanel.activeSelf == true)
        {
            MultiCancelBt();
        }
        if (_EveryDayPanel.activeSelf == true)
        {
            EveryDayOkBt();
        }

        if (ChallengePopupPanel.activeSelf == true)
        {
            CloseChallengePopup();
        }
        if (_ReviewPanel.activeSelf == true)
        {
            ReviewPopupNo();
        }
        if (_GoShopPanel.activeSelf == true)
        {
            GoShopNoBt();
        }
        if (_GiftRecvpanel.activeSelf == true)
        {
            if (_GiftRecvPopup.activeSelf == true)
            {
                FindObjectOfType<GiftAndEventTimer>().GiftPopupOk();
            }
        }

        _OptionSlidePanel.gameObject.SetActive(true);
        // The panel is activated first so that FindObjectOfType can find the OptionSlide component
        // on it.
        FindObjectOfType<OptionSlide>().SlideAppear();
    }

    public void OptionSlideDisAppear()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }

        FindObjectOfType<OptionSlide>().SlideDisAppear();
    }
    public void YoutubeButton()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_YOUTUBE_LINK, 0, 0);
    }
    public void FacebookButton()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        // Passes the saved language code with the request as the second argument.
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_FACEBOOK_LINK, hDataManager.getInstance.iLanguageCode, 0);
    }
    //////////////////////////////////SlideMenu Call////////////////////////////////

    //////////////////////////////////OptionMenu Call//////////////////////////////////
    public void GoogleLogIn()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_GOOGLELOGIN, 0, 0);
    }
    public void AchieveView()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_VIEW, 0, 0);
           
    }
    public void LeaderBoardView()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_VIEW, 0, 0); //  리더보드
           
    }
    /// <summary>
    /// Pushes stored totals to the leaderboards and records achievements by threshold; called once
    /// from Start, so reports repeat on every visit to the menu.
    /// </summary>
    void AchieveAndLeaderBoardCheck()
    {
        
        // The coin leaderboard and iMaxCoin change only when the current coins exceed the saved
        // maximum, and only then is data saved.
        if (hDataManager.getInstance.iMaxCoin < hDataManager.getInstance.iCoin)
        {
            hDataManager.getInstance.iMaxCoin = hDataManager.getInstance.iCoin;
            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_COINRANK, hDataManager.getInstance.iCoin, 0);
            hDataManager.getInstance.SaveData();
        }

        // The challenge score submitted is the sum of the stage one to five maximum scores.
        int ChallengeScoreSum = hDataManager.getInstance.iStageOneMaxScore 
            + hDataManager.getInstance.iStageTwoMaxScore + hDataManager.getInstance.iStageThreeMaxScore 
            + hDataManager.getInstance.iStageFourMaxScore + hDataManager.getInstance.iStageFiveMaxScore;

        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_CHALLENGE_SCORE, ChallengeScoreSum, 0);


        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_CLEANSHOTRANK, hDataManager.getInstance.iToTalCleanShot, 0);

        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_LEADERBOARD_MULTIWIN, hDataManager.getInstance.iMultiPlayWinCount, 0);

        // Only the highest clean shot threshold reached is recorded: 500 shots records the 100
        // achievement, 1500 records only the 1000 one.
        if (hDataManager.getInstance.iToTalCleanShot >= 1000)
        {
            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_CleanShot_1000_times, 0);
        }
        else if (hDataManager.getInstance.iToTalCleanShot >= 100)
        {
            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_CleanShot_100_times, 0);
        }

        // This one is sent on every call with the total count as the third argument, whatever the
        // count is.
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_CleanShot_10000_times, hDataManager.getInstance.iToTalCleanShot);


        // The win thresholds are independent, so 120 wins records the 1, 50 and 100 achievements
        // in turn; exactly 50 or 100 wins does not reach the next one because the tests are
        // strict.
        if (hDataManager.getInstance.iMultiPlayWinCount > 0)
        {
            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_MultiWin_1_times);
        }
        if (hDataManager.getInstance.iMultiPlayWinCount > 50)
        {
            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_MultiWin_50_times);
        }
        if (hDataManager.getInstance.iMultiPlayWinCount > 100)
        {
            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_MultiWin_100_times);
        }

        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_MultiWin_1000_times, hDataManager.getInstance.iMultiPlayWinCount);
    }


    public void MoreGameCall()
    {
        // The mid ad is hidden first, then either the more games scene loads or, when MoreManager
        // says that view is not available, MSG_GVELROVOLINK is sent instead.
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HIDEMIDAD, 0, 0);

        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        if (MoreManager.Instance.isMoreViewOk())
        {
            SceneManager.LoadScene((int)SCENENUM.Scene_MoreGames);
        }
        else
        {
            hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_GVELROVOLINK, 0);
        }
    }

    public void ShareButton()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SHARE_LINK, 0, 0);
    }

    public void ReviewButton()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_REVIEW, 0, 0);
    }

    public void HelpButton()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HELP_LINK, 0, 0);
    }
    public void GdprButton()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        gdprPopup.gameObject.SetActive(true);
    }
    public void RewardButton()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }

        // Sends the stored shortUUID string with the reward request.
        hNetworkMessage.getInstance.JniMessageStr((int)MSG_KIND.MSG_REWARD, hDataManager.getInstance.shortUUID);
    }
    //////////////////////////////////OptionMenu Call//////////////////////////////////

    public void Multi_1_Stage()
    {
        if (hDataManager.getInstance.iCoin >= 500)
        {
            if (hDataManager.getInstance.bIsSound == true)
            {
                _Audio.clip = buttonSound;
                _Audio.Play();
            }
            // Multiplayer runs use 45 seconds and rim speed 0.5, compared with 40 and 0.4 for
            // challenge runs.
            BallNumCheck();
            hDataManager.getInstance.bIsAI = false;
            hDataManager.getInstance.fLeftTime = 45;
            hDataManager.getInstance.fRimSpeed = 0.5f;
            hDataManager.getInstance.iStageKind = 1;

            // Win rate as a whole percent, truncated; for example 3 wins from 4 games gives 75. A
            // total of 0 skips the division and sends 0.
            int WinCountPercent = 0;
            if (hDataManager.getInstance.iMultiTotalCount > 0)
            {
                WinCountPercent = (int)(((float)hDataManager.getInstance.iMultiPlayWinCount / (float)hDataManager.getInstance.iMultiTotalCount) * 100);
            }
            else
            {
                WinCountPercent = 0;
            }

            // Players with three or fewer total games are sent to AI mode; from the fourth on a
            // match is requested with the win rate and ball upgrade level as arguments.
            if (hDataManager.getInstance.iMultiTotalCount > 3)
            {
                hDataManager.getInstance.bIsAI = false;
                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MULTIGAME, WinCountPercent, hDataManager.getInstance.iBallNumUP);
            }
            else
            {
                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MULTIAIMODE, 0, 0);
            }
        }
        else
        {
            if (hDataManager.getInstance.bIsSound == true)
            {
                _Audio.clip = pupupOpenSound;
                _Audio.Play();
            }
            _GoShopPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Same as Multi_1_Stage with a 1000 coin minimum and stage kind 2.
    /// </summary>
    public void Multi_2_Stage()
    {
        if (hDataManager.getInstance.iCoin >= 1000)
        {
            if (hDataManager.getInstance.bIsSound == true)
            {
                _Audio.clip = buttonSound;
                _Audio.Play();
            }
            BallNumCheck();
            hDataManager.getInstance.bIsAI = false;
            hDataManager.getInstance.fLeftTime = 45;
            hDataManager.getInstance.fRimSpeed = 0.5f;
            hDataManager.getInstance.iStageKind = 2;

            int WinCountPercent = 0;
            if (hDataManager.getInstance.iMultiTotalCount > 0)
            {
                WinCountPercent = (int)(((float)hDataManager.getInstance.iMultiPlayWinCount / (float)hDataManager.getInstance.iMultiTotalCount) * 100);
            }
            else
            {
                WinCountPercent = 0;
            }

            if (hDataManager.getInstance.iMultiTotalCount > 3)
            {

                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MULTIGAME, WinCountPercent, hDataManager.getInstance.iBallNumUP);
            }
            else
            {
                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MULTIAIMODE, 0, 0);
            }
        }
        else
        {
            if (hDataManager.getInstance.bIsSound == true)
            {
                _Audio.clip = pupupOpenSound;
                _Audio.Play();
            }
            _GoShopPanel.SetActive(true);
        }
    }
    /// <summary>
    /// Same flow with a 5000 coin minimum and stage kind 3.
    /// </summary>
    public void Multi_3_Stage()
    {
        if (hDataManager.getInstance.iCoin >= 5000)
        {
            if (hDataManager.getInstance.bIsSound == true)
            {
                _Audio.clip = buttonSound;
                _Audio.Play();
            }
            BallNumCheck();
            hDataManager.getInstance.bIsAI = false;
            hDataManager.getInstance.fLeftTime = 45;
            hDataManager.getInstance.fRimSpeed = 0.5f;
            hDataManager.getInstance.iStageKind = 3;

            int WinCountPercent = 0;
            if (hDataManager.getInstance.iMultiTotalCount > 0)
            {
                WinCountPercent = (int)(((float)hDataManager.getInstance.iMultiPlayWinCount / (float)hDataManager.getInstance.iMultiTotalCount) * 100);
            }
            else
            {
                WinCountPercent = 0;
            }

            if (hDataManager.getInstance.iMultiTotalCount > 3)
            {

                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MULTIGAME, WinCountPercent, hDataManager.getInstance.iBallNumUP);
            }
            else
            {
                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MULTIAIMODE, 0, 0);
            }
        }
        else
        {
            if (hDataManager.getInstance.bIsSound == true)
            {
                _Audio.clip = pupupOpenSound;
                _Audio.Play();
            }
            _GoShopPanel.SetActive(true);
        }
    }
    /// <summary>
    /// Same flow with a 50000 coin minimum and stage kind 4.
    /// </summary>
    public void Multi_4_Stage()
    {
        if (hDataManager.getInstance.iCoin >= 50000)
        {
            if (hDataManager.getInstance.bIsSound == true)
            {
                _Audio.clip = buttonSound;
                _Audio.Play();
            }
            BallNumCheck();
            hDataManager.getInstance.bIsAI = false;
            hDataManager.getInstance.fLeftTime = 45;
            hDataManager.getInstance.fRimSpeed = 0.5f;
            hDataManager.getInstance.iStageKind = 4;

            int WinCountPercent = 0;
            if (hDataManager.getInstance.iMultiTotalCount > 0)
            {
                WinCountPercent = (int)(((float)hDataManager.getInstance.iMultiPlayWinCount / (float)hDataManager.getInstance.iMultiTotalCount) * 100);
            }
            else
            {
                WinCountPercent = 0;
            }

            if (hDataManager.getInstance.iMultiTotalCount > 3)
            {

                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MULTIGAME, WinCountPercent, hDataManager.getInstance.iBallNumUP);
            }
            else
            {
                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MULTIAIMODE, 0, 0);
            }
        }
        else
        {
            if (hDataManager.getInstance.bIsSound == true)
            {
                _Audio.clip = pupupOpenSound;
                _Audio.Play();
            }
            _GoShopPanel.SetActive(true);
        }
    }
    /// <summary>
    /// Same flow with a 500000 coin minimum and stage kind 5.
    /// </summary>
    public void Multi_5_Stage()
    {
        if (hDataManager.getInstance.iCoin >= 500000)
        {
            if (hDataManager.getInstance.bIsSound == true)
            {
                _Audio.clip = buttonSound;
                _Audio.Play();
            }
            BallNumCheck();
            hDataManager.getInstance.bIsAI = false;
            hDataManager.getInstance.fLeftTime = 45;
            hDataManager.getInstance.fRimSpeed = 0.5f;
            hDataManager.getInstance.iStageKind = 5;

            int WinCountPercent = 0;
            if (hDataManager.getInstance.iMultiTotalCount > 0)
            {
                WinCountPercent = (int)(((float)hDataManager.getInstance.iMultiPlayWinCount / (float)hDataManager.getInstance.iMultiTotalCount) * 100);
            }
            else
            {
                WinCountPercent = 0;
            }

            if (hDataManager.getInstance.iMultiTotalCount > 3)
            {

                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MULTIGAME, WinCountPercent, hDataManager.getInstance.iBallNumUP);
            }
            else
            {
                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MULTIAIMODE, 0, 0);
            }
        }
        else
        {
            if (hDataManager.getInstance.bIsSound == true)
            {
                _Audio.clip = pupupOpenSound;
                _Audio.Play();
            }
            _GoShopPanel.SetActive(true);
        }
    }
    /// <summary>
    /// Same flow with a 5000000 coin minimum and stage kind 6.
    /// </summary>
    public void Multi_6_Stage()
    {
        if (hDataManager.getInstance.iCoin >= 5000000)
        {
            if (hDataManager.getInstance.bIsSound == true)
            {
                _Audio.clip = buttonSound;
                _Audio.Play();
            }
            BallNumCheck();
            hDataManager.getInstance.bIsAI = false;
            hDataManager.getInstance.fLeftTime = 45;
            hDataManager.getInstance.fRimSpeed = 0.5f;
            hDataManager.getInstance.iStageKind = 6;

            int WinCountPercent = 0;
            if(hDataManager.getInstance.iMultiTotalCount > 0)
            {
                WinCountPercent = (int)(((float)hDataManager.getInstance.iMultiPlayWinCount / (float)hDataManager.getInstance.iMultiTotalCount) * 100);
            }
            else
            {
                WinCountPercent = 0;
            }
            
            if (hDataManager.getInstance.iMultiTotalCount > 3)
            {

                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MULTIGAME, WinCountPercent, hDataManager.getInstance.iBallNumUP);
            }
            else
            {
                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MULTIAIMODE, 0, 0);
            }
        }
        else
        {
            if (hDataManager.getInstance.bIsSound == true)
            {
                _Audio.clip = pupupOpenSound;
                _Audio.Play();
            }
            _GoShopPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Shows the waiting panel with fresh reward text and reports the rim size and bonus upgrade
    /// levels with MSG_UPGRADE.
    /// </summary>
    public void WaitingRoomShow(string str)
    {
        _MultiWaitingPanel.gameObject.SetActive(true);

        _multiRewardBox.GetComponent<MultiWaitingRewardText>().TextSet();

        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_UPGRADE, hDataManager.getInstance.iRimSizeUP, hDataManager.getInstance.iBonusCoinUP);
    }
    /// <summary>
    /// Hides the waiting panel and sends MSG_MULTICANCEL; Escape, ShopOpen and the slide menus also
    /// call this whenever the panel is open.
    /// </summary>
    public void MultiCancelBt()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        _MultiWaitingPanel.gameObject.SetActive(false);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MULTICANCEL, 0, 0);
    }
    /// <summary>
    /// Picks the iDestroyBallNum values for the coming run by ball upgrade level; integer
    /// Random.Range excludes the upper bound, so Range(1, 8) yields 1 to 7 and Range(1, 7) yields 1
    /// to 6.
    /// </summary>
    void BallNumCheck()
    {

        // Level 0 draws three different numbers from 1 to 7; each loop redraws until its value
        // differs from the earlier ones, so if the first is 4 the second repeats until it is not
        // 4.
        if (hDataManager.getInstance.iBallNumUP == 0)
        {
            hDataManager.getInstance.iDestroyBallNum = UnityEngine.Random.Range(1, 8);
            do
            {
                hDataManager.getInstance.iDestroyBallNum2 = UnityEngine.Random.Range(1, 8);

            } while (hDataManager.getInstance.iDestroyBallNum == hDataManager.getInstance.iDestroyBallNum2);

            do
            {
                hDataManager.getInstance.iDestroyBallNum3 = UnityEngine.Random.Range(1, 8);

            } while (hDataManager.getInstance.iDestroyBallNum3 == hDataManager.getInstance.iDestroyBallNum || hDataManager.getInstance.iDestroyBallNum3 == hDataManager.getInstance.iDestroyBallNum2);


        }
        else if (hDataManager.getInstance.iBallNumUP == 1)
        {
            // Level 1 draws two different numbers: the first from 1 to 6, the second from 1 to 7.
            hDataManager.getInstance.iDestroyBallNum = UnityEngine.Random.Range(1, 7);

            do
            {
                hDataManager.getInstance.iDestroyBallNum2 = UnityEngine.Random.Range(1, 8);
            } while (hDataManager.getInstance.iDestroyBallNum == hDataManager.getInstance.iDestroyBallNum2);

        }
        else if (hDataManager.getInstance.iBallNumUP == 2)
        {
            // Level 2 draws one number from 1 to 6; at level 3 or above nothing is drawn and the
            // values from the previous call stay.
            hDataManager.getInstance.iDestroyBallNum = UnityEngine.Random.Range(1, 7);
        }
    }
    /// <summary>
    /// Restarts a multiplayer stage when bMultiReStart is set, using the stored iStageKind; the
    /// flag is cleared first so the restart happens once, and kinds outside 1 to 6 do nothing.
    /// </summary>
    void MultiRestartCheck()
    {

        if (hDataManager.getInstance.bMultiReStart == true)
        {
            hDataManager.getInstance.bMultiReStart = false;
            switch (hDataManager.getInstance.iStageKind)
            {
                case 1:
                    // Goes through the normal entry method, so the coin check still applies and
                    // may open the shop prompt instead.
                    Multi_1_Stage();
                    break;
                case 2:
                    Multi_2_Stage();
                    break;
                case 3:
                    Multi_3_Stage();
                    break;
                case 4:
                    Multi_4_Stage();
                    break;
                case 5:
                    Multi_5_Stage();
                    break;
                case 6:
                    Multi_6_Stage();
                    break;
            }
        }

    }

    /// <summary>
    /// Grants the reward for the current position in the seven-day cycle, records today's date and
    /// advances the cycle.
    /// </summary>
    public void EveryDayOkBt()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }


        DateTime today = System.DateTime.Now;

        // Rewards by day: 1 gives 500 coins, 2 gives 700, 3 gives 100 diamonds, 4 gives 800 coins,
        // 5 gives 1000, 6 gives 2000 and 7 gives 300 diamonds; any other value grants nothing but
        // still advances.
        switch(hDataManager.getInstance.iEveryDay)
        {
            case 1:
                hDataManager.getInstance.iCoin += 500;
                break;
            case 2:
                hDataManager.getInstance.iCoin += 700;
                break;
            case 3:
                hDataManager.getInstance.iDiamond += 100;
                break;
            case 4:
                hDataManager.getInstance.iCoin += 800;
                break;
            case 5:
                hDataManager.getInstance.iCoin += 1000;
                break;
            case 6:
                hDataManager.getInstance.iCoin += 2000;
                break;
            case 7:
                hDataManager.getInstance.iDiamond += 300;
                // Day 7 resets to 0 so the increment below brings it back to 1, restarting the
                // cycle.
                hDataManager.getInstance.iEveryDay = 0;
                break;

        }

        // Stored date is what Start compares against, so the panel does not return until the local
        // date changes.
        hDataManager.getInstance.iRecentDay = today.Day;
        hDataManager.getInstance.iRecentMonth = today.Month;
        hDataManager.getInstance.iRecentYear = today.Year;

        // For example, day 3 grants 100 diamonds and leaves iEveryDay at 4 for the next claim.
        hDataManager.getInstance.iEveryDay = hDataManager.getInstance.iEveryDay + 1;



        hDataManager.getInstance.SaveData();

        _EveryDayPanel.SetActive(false);

    }

    /// <summary>
    /// Shows the multiplayer tab and, during event time, the event images with the blink loop.
    /// </summary>
    public void MultiWindowSwapBt()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        multiPlayTap.gameObject.SetActive(true);
        challengeTap.gameObject.SetActive(false);

        if(hDataManager.getInstance.bIsEventTime == true)
        {
            _EventTimeImgs.gameObject.SetActive(true);
            _EventDoubleImg.gameObject.SetActive(true);
            // Started by name so ChallengeWindowSwapBt can stop it by the same name.
            StartCoroutine("EventDoubleBlink1");
        }
        else
        {
            _EventTimeImgs.gameObject.SetActive(false);
            _EventDoubleImg.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Both blink coroutines are stopped because the chain may be in either half when the tab
    /// switches.
    /// </summary>
    public void ChallengeWindowSwapBt()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }

        StopCoroutine("EventDoubleBlink1");
        StopCoroutine("EventDoubleBlink2");
        multiPlayTap.gameObject.SetActive(false);
        challengeTap.gameObject.SetActive(true);
    }

    /// <summary>
    /// A count of 200 is above every range Start checks, so accepting ends the prompts for good.
    /// </summary>
    public void ReviewPopupOk()
    {
        hDataManager.getInstance.iReviewCount = 200;
        _ReviewPanel.gameObject.SetActive(false);
        hDataManager.getInstance.SaveData();
        ReviewButton();
    }

    /// <summary>
    /// The first decline (count below 50) moves it to 50, three challenge starts short of the
    /// second window at 53; a later decline sets 200 and ends the prompts.
    /// </summary>
    public void ReviewPopupNo()
    {
        if (hDataManager.getInstance.iReviewCount < 50)
        {
            hDataManager.getInstance.iReviewCount = 50;
        }
        else
        {
            hDataManager.getInstance.iReviewCount = 200;
        }
        _ReviewPanel.gameObject.SetActive(false);
        hDataManager.getInstance.SaveData();
    }

    public void GoShopNoBt()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            _Audio.clip = buttonSound;
            _Audio.Play();
        }
        _GoShopPanel.SetActive(false);
    }

    /// <summary>
    /// Used from the slide menu: closes the slide and then switches to the multiplayer tab.
    /// </summary>
    public void SlideMultiPlay()
    {
        GoogleSlideDisAppear();
        MultiWindowSwapBt();
    }
    /// <summary>
    /// Shows the waiting panel in AI mode through MultiWaitingPanel.AIModeMulti and refreshes its
    /// reward text.
    /// </summary>
    public void MultiAIModeStart()
    {
        _MultiWaitingPanel.gameObject.SetActive(true);
        _MultiWaitingPanel.GetComponent<MultiWaitingPanel>().AIModeMulti();
        _multiRewardBox.GetComponent<MultiWaitingRewardText>().TextSet();
    }
    /// <summary>
    /// Toggles the saved sound flag, mutes or unmutes SoundManager, updates the button sprite and
    /// saves; turning sound on also restarts the menu music.
    /// </summary>
    public void SoundOnOff()
    {
        if (hDataManager.getInstance.bIsSound == true)
        {
            hDataManager.getInstance.bIsSound = false;
            SoundManager.SetMute(true);
            _SoundOnOffImg.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/4_sidemenu/side_bt_soundoff");
        }
        else
        {
            hDataManager.getInstance.bIsSound = true;
            SoundManager.SetMute(false);
           
            SoundManager.PlayBGM(_Bgm.GetComponent<AudioSource>().clip);
            _SoundOnOffImg.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/4_sidemenu/side_bt_soundon");
        }

        hDataManager.getInstance.SaveData();


    }

    /// <summary>
    /// Adds any positive pending reward diamonds, clears the pending amount in every case, hides
    /// the gift panel and saves.
    /// </summary>
    public void RewardGiftBt()
    {
        // A zero or negative pending amount adds nothing but is still reset to 0.
        if (hDataManager.getInstance.iUUIDRewardDiaNum > 0)
        {
            hDataManager.getInstance.iDiamond = hDataManager.getInstance.iDiamond + hDataManager.getInstance.iUUIDRewardDiaNum;
        }

        hDataManager.getInstance.iUUIDRewardDiaNum = 0;

        // FindObjectOfType finds the panel only while it is active, so this expects the gift panel
        // to be shown when the button is pressed.
        FindObjectOfType<RewardGiftpanel>().gameObject.SetActive(false);

        hDataManager.getInstance.SaveData();
    }
}
