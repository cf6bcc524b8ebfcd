/*
 * Counts baskets for one hoop trigger and passes each goal on to the score, sounds, scoreboards,
 * saved records and the native layer. A ball collider is first registered through
 * ExpectedCollider. When that same collider, tagged Ball, enters the trigger, the registration is
 * cleared and the ball is sent IsCleanShoot. AddScore raises Score, the shared goal count and the
 * quest counters in the hDataManager singleton, plays the 2- or 3-point sounds and picks the
 * scoreboard image for the current stage kind. It stores a new stage best only when no
 * EnemyScoreView_m is in the scene, and Score starts from the saved score read in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoalInCheck : MonoBehaviour
{

    /// <summary>
    /// Only the collider stored here can count as a goal. It is cleared on entry, so one pass
    /// through the hoop is handled once.
    /// </summary>
    private Collider expectedCollider; //골인을 허용 할 수있는 단지
    public AudioClip _3pointSound;
    public AudioClip _2pointSound;
    public AudioClip _3pointEffectSound; // 드림 3점슛 사운드
    AudioSource Audio;
    public GameObject Net;
    /// <summary>
    /// Running total for this hoop, seeded in Awake and read by other components such as
    /// ResultScore and ResultNextLevel.
    /// </summary>
    public int Score; // 현재 점수

    /// <summary>
    /// Both boards are looked up once in Awake and either may be null; the stage switch and the
    /// drawing helpers check for null before using them.
    /// </summary>
    ScoreBoard SingleScoreboard;
    ScoreBoard_m MultiScoreboard;


    void Awake()
    {
        // Score starts from the value held in hDataManager instead of zero.
        Score = hDataManager.getInstance.iSaveScore;

        SingleScoreboard = FindObjectOfType<ScoreBoard>(); // ScoreBoard 스크립트를 찾아 넣어준다.
        MultiScoreboard = FindObjectOfType<ScoreBoard_m>(); // ScoreBoard_m 스크립트를 찾아 넣어준다.
        Audio = GetComponent<AudioSource>();
        // The clip loaded from Resources replaces any clip assigned to this field in the
        // Inspector.
        _3pointEffectSound = Resources.Load<AudioClip>("Audio/5");
    }
    private void Start()
    {
    }
    /// <summary>
    /// Stores the collider that may score next; a later call replaces the earlier one.
    /// </summary>
    public void ExpectedCollider(Collider collider)
    {
        expectedCollider = collider; //추억할 수있는 콜라이더 그래서 공을 승인 누군지 알
    }
    private void OnTriggerEnter(Collider other)
    {
        // Other objects pass through with no effect, and so does the ball after its entry has
        // already been counted.
        if (other == expectedCollider)
        {
            if (other.tag == "Ball")
            {
                // Clearing before the broadcast means that a second overlap by the same ball fails
                // the equality check above until the ball is registered again.
                expectedCollider = null; 
                // Sends IsCleanShoot to every script on the ball object and its children.
                other.BroadcastMessage("IsCleanShoot");
            }
        }
    }
    /// <summary>
    /// Being private, this method can be reached from other objects only by reflection, as Unity's
    /// SendMessage does. addScore is expected to be 2 or 3. Other values still add to Score and the
    /// goal count, but they play no sound and draw no 2- or 3-point image.
    /// </summary>
    private void AddScore(int addScore) // 점수계산
    {
        Score += addScore;
        hDataManager.getInstance.iGoalCount++; // 골 카운트
        // Broadcasts ScoreReText to the first ScoreView found and to its children, after Score
        // already holds the new total.
        FindObjectOfType<ScoreView>().BroadcastMessage("ScoreReText");

        int stageKind = hDataManager.getInstance.iStageKind; // 스테이지 종류

        if (addScore == 2) // 2점일때 2점 사운드를 출력해준다.
        {
            if (hDataManager.getInstance.bIsSound)
            {
                Audio.clip = _2pointSound;
                Audio.Play();
            }
        }
        else if (addScore == 3) // 3점일때 3점 사운드를 출력해준다.
        {
            if (hDataManager.getInstance.bIsSound)
            {
                // The single-player board's own audio source plays when such a board exists;
                // otherwise the multiplayer board's source plays. This object's effect clip plays
                // alongside either one.
                if (FindObjectOfType<ScoreBoard>())
                {
                    FindObjectOfType<ScoreBoard>()._Audio.Play(); // 스코어보드에 3점일때 나오는 사운드를 재생 시킨다.
                }
                else
                {
                    FindObjectOfType<ScoreBoard_m>()._Audio.Play(); // 멀티용 스코어보드
                }
                // This reuses the same AudioSource as the 2-point sound, so the effect clip
                // replaces whatever clip was set on it.
                Audio.clip = _3pointEffectSound;
                Audio.Play();
            }

            // Both counters rise on every 3-point goal, even when sound is off.
            hDataManager.getInstance.iMainMenuTapCount++; // 3점 슛 퀘스트
            hDataManager.getInstance.iToTalCleanShot++;
        }

        // Stage kinds 1 to 6 each run the same steps against their own stored best. Any other
        // value skips the images and the record updates, but the goal message below is still sent.
        switch (stageKind)
        {
            case 1:
                // The check compares against the best stored before this goal, because the record
                // is raised only further down. bHighScoreNew lets the NEW image appear only the
                // first time. Example: the best is 40 and Score goes from 39 to 42 on a 3-pointer;
                // 42 > 40 and the flag is false, so the flag is set, the NEW image shows and the
                // record becomes 42. If a 2-pointer then makes 44, the flag is already set, so the
                // 2-point image is drawn, and the record becomes 44.
                if (SingleScoreboard != null && Score > hDataManager.getInstance.iStageOneMaxScore && !hDataManager.getInstance.bHighScoreNew) // 최대 기록 갱신 유무 확인
                {
                    hDataManager.getInstance.bHighScoreNew = true;
                    if (SingleScoreboard.bIsGoal)
                    {
                        SingleScoreboard.StopImageReturn();
                    }
                    SingleScoreboard.bIsFinish = false;
                    SingleScoreboard.bIsGoal = true;
                    // In this branch the NEW sprite takes the place of the 2- or 3-point image,
                    // because ScoreBoardGoal is not called.
                    SingleScoreboard.CenterInfo2.GetComponent<Image>().sprite = SingleScoreboard.scoreboard_new; // 최고 점수 갱신시 나오는 스코어보드
                    SingleScoreboard.ChangeCenterImage();
                    SingleScoreboard.newImage.SetActive(true);
                }
                else
                {
                    ScoreBoardGoal(addScore);
                }

                // When no EnemyScoreView_m exists, the stage record is raised. Otherwise the
                // record stays untouched and only the multiplayer board shows the goal.
                if (FindObjectOfType<EnemyScoreView_m>() == null)// 실제 멀티인지 싱글인지 확인하는 과정
                {
                    if (Score > hDataManager.getInstance.iStageOneMaxScore)
                    {
                        hDataManager.getInstance.iStageOneMaxScore = Score;
                    }
                }
                else if (MultiScoreboard != null)
                {
                    ScoreBoardGoal_Multi(addScore);
                }
                break;
            // Same steps as stage 1, using iStageTwoMaxScore.
            case 2:
                if (SingleScoreboard != null && Score > hDataManager.getInstance.iStageTwoMaxScore && !hDataManager.getInstance.bHighScoreNew) // 최대 기록 갱신 유무 확인
                {
                    hDataManager.getInstance.bHighScoreNew = true;
                    if (SingleScoreboard.bIsGoal)
                    {
                        SingleScoreboard.StopImageReturn();
                    }
                    SingleScoreboard.bIsFinish = false;
                    SingleScoreboard.bIsGoal = true;
                    SingleScoreboard.CenterInfo2.GetComponent<Image>().sprite = SingleScoreboard.scoreboard_new; // 최고 점수 갱신시 나오는 스코어보드
                    SingleScoreboard.ChangeCenterImage();
                    SingleScoreboard.newImage.SetActive(true);
                }
                else
                {
                    ScoreBoardGoal(addScore);
                }

                if (FindObjectOfType<EnemyScoreView_m>() == null)// 실제 멀티인지 싱글인지 확인하는 과정
                {
                    if (Score > hDataManager.getInstance.iStageTwoMaxScore)
                    {
                        hDataManager.getInstance.iStageTwoMaxScore = Score;
                    }
                }
                else if (MultiScoreboard != null)
                {
                    ScoreBoardGoal_Multi(addScore);
                }
                break;
            // Same steps as stage 1, using iStageThreeMaxScore.
            case 3:
                if (SingleScoreboard != null && Score > hDataManager.getInstance.iStageThreeMaxScore && !hDataManager.getInstance.bHighScoreNew) // 최대 기록 갱신 유무 확인
                {
                    hDataManager.getInstance.bHighScoreNew = true;
                    if (SingleScoreboard.bIsGoal)
                    {
                        SingleScoreboard.StopImageReturn();
                    }
                    SingleScoreboard.bIsFinish = false;
                    SingleScoreboard.bIsGoal = true;
                    SingleScoreboard.CenterInfo2.GetComponent<Image>().sprite = SingleScoreboard.scoreboard_new; // 최고 점수 갱신시 나오는 스코어보드
                    SingleScoreboard.ChangeCenterImage();
                    SingleScoreboard.newImage.SetActive(true);
                }
                else
                {
                    ScoreBoardGoal(addScore);
                }

                if (FindObjectOfType<EnemyScoreView_m>() == null)// 실제 멀티인지 싱글인지 확인하는 과정
                {
                    if (Score > hDataManager.getInstance.iStageThreeMaxScore)
                    {
                        hDataManager.getInstance.iStageThreeMaxScore = Score;
                    }
                }
                else if (MultiScoreboard != null)
                {
                    ScoreBoardGoal_Multi(addScore);
                }
                break;
            // Same steps as stage 1, using iStageFourMaxScore.
            case 4:
                if (SingleScoreboard != null && Score > hDataManager.getInstance.iStageFourMaxScore && !hDataManager.getInstance.bHighScoreNew) // 최대 기록 갱신 유무 확인
                {
                    hDataManager.getInstance.bHighScoreNew = true;
                    if (SingleScoreboard.bIsGoal)
                    {
                        SingleScoreboard.StopImageReturn();
                    }
                    SingleScoreboard.bIsFinish = false;
                    SingleScoreboard.bIsGoal = true;
                    SingleScoreboard.CenterInfo2.GetComponent<Image>().sprite = SingleScoreboard.scoreboard_new; // 최고 점수 갱신시 나오는 스코어보드
                    SingleScoreboard.ChangeCenterImage();
                    SingleScoreboard.newImage.SetActive(true);
                }
                else
                {
                    ScoreBoardGoal(addScore);
                }

                if (FindObjectOfType<EnemyScoreView_m>() == null)// 실제 멀티인지 싱글인지 확인하는 과정
                {
                    if (Score > hDataManager.getInstance.iStageFourMaxScore)
                    {
                        hDataManager.getInstance.iStageFourMaxScore = Score;
                    }
                }
                else if (MultiScoreboard != null)
                {
                    ScoreBoardGoal_Multi(addScore);
                }
                break;
            // Same steps as stage 1, using iStageFiveMaxScore.
            case 5:
                if (SingleScoreboard != null && Score > hDataManager.getInstance.iStageFiveMaxScore && !hDataManager.getInstance.bHighScoreNew) // 최대 기록 갱신 유무 확인
                {
                    hDataManager.getInstance.bHighScoreNew = true;
                    if (SingleScoreboard.bIsGoal)
                    {
                        SingleScoreboard.StopImageReturn();
                    }
                    SingleScoreboard.bIsFinish = false;
                    SingleScoreboard.bIsGoal = true;
                    SingleScoreboard.CenterInfo2.GetComponent<Image>().sprite = SingleScoreboard.scoreboard_new; // 최고 점수 갱신시 나오는 스코어보드
                    SingleScoreboard.ChangeCenterImage();
                    SingleScoreboard.newImage.SetActive(true);
                }
                else
                {
                    ScoreBoardGoal(addScore);
                }

                if (FindObjectOfType<EnemyScoreView_m>() == null)// 실제 멀티인지 싱글인지 확인하는 과정
                {
                    if (Score > hDataManager.getInstance.iStageFiveMaxScore)
                    {
                        hDataManager.getInstance.iStageFiveMaxScore = Score;
                    }
                }
                else if (MultiScoreboard != null)
                {
                    ScoreBoardGoal_Multi(addScore);
                }
                break;
            // Same steps as stage 1, using iStageSixMaxScore.
            case 6:
                if (SingleScoreboard != null && Score > hDataManager.getInstance.iStageSixMaxScore && !hDataManager.getInstance.bHighScoreNew) // 최대 기록 갱신 유무 확인
                {
                    hDataManager.getInstance.bHighScoreNew = true;
                    if (SingleScoreboard.bIsGoal)
                    {
                        SingleScoreboard.StopImageReturn();
                    }
                    SingleScoreboard.bIsFinish = false;
                    SingleScoreboard.bIsGoal = true;
                    SingleScoreboard.CenterInfo2.GetComponent<Image>().sprite = SingleScoreboard.scoreboard_new; // 최고 점수 갱신시 나오는 스코어보드
                    SingleScoreboard.ChangeCenterImage();
                    SingleScoreboard.newImage.SetActive(true);
                }
                else
                {
                    ScoreBoardGoal(addScore);
                }

                if (FindObjectOfType<EnemyScoreView_m>() == null)// 실제 멀티인지 싱글인지 확인하는 과정
                {
                    if (Score > hDataManager.getInstance.iStageSixMaxScore)
                    {
                        hDataManager.getInstance.iStageSixMaxScore = Score;
                    }
                }
                else if (MultiScoreboard != null)
                {
                    ScoreBoardGoal_Multi(addScore);
                }
                break;
        }

        // Sent on every call, whatever the stage kind, and carries the points just scored.
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_GOALIN, addScore, 0);
    }

    // 스코어 보드에 고공 나았을 때 그리기
    void ScoreBoardGoal(int addScore)
    {
        // This does nothing without a single-player board. For 2 or 3 points, an image still
        // flagged by bIsGoal is stopped through StopImageReturn first. The flags are then reset
        // and the matching sprite is set, so ChangeCenterImage starts with bIsGoal true and
        // bIsFinish false.
        if (SingleScoreboard != null)
        {
            if (addScore == 2)
            {
                if (SingleScoreboard.bIsGoal) // 1. 골인
                {
                    SingleScoreboard.StopImageReturn(); // 꺼진다.
                }
                SingleScoreboard.bIsFinish = false;
                SingleScoreboard.bIsGoal = true;
                SingleScoreboard.CenterInfo2.GetComponent<Image>().sprite = SingleScoreboard.scoreboard_2point;
                SingleScoreboard.ChangeCenterImage();
            }
            else if (addScore == 3)
            {
                if (SingleScoreboard.bIsGoal) // 1. 골인
                {
                    SingleScoreboard.StopImageReturn(); // 꺼진다.
                }
                SingleScoreboard.bIsFinish = false;
                SingleScoreboard.bIsGoal = true;
                SingleScoreboard.CenterInfo2.GetComponent<Image>().sprite = SingleScoreboard.scoreboard_3point;
                SingleScoreboard.ChangeCenterImage();

            }
        }
        else
        {
            // 아무것도 아니다.
        }
    }

    /// <summary>
    /// Multiplayer version of ScoreBoardGoal, with the same order of steps. On this board the flag
    /// is bImageChangeFinish and the sprite goes on _CenterPointImg; values other than 2 or 3
    /// change nothing.
    /// </summary>
    void ScoreBoardGoal_Multi(int addScore)
    {
        if (MultiScoreboard != null)
        {
            if (addScore == 2)
            {
                if (MultiScoreboard.bIsGoal) // 1. 골인
                {
                    MultiScoreboard.StopImageReturn(); // 꺼진다.
                }
                MultiScoreboard.bImageChangeFinish = false;
                MultiScoreboard.bIsGoal = true;
                MultiScoreboard._CenterPointImg.GetComponent<Image>().sprite = MultiScoreboard.scoreboard_2point;
                MultiScoreboard.ChangeCenterImage();
            }
            else if (addScore == 3)
            {
                if (MultiScoreboard.bIsGoal) // 1. 골인
                {
                    MultiScoreboard.StopImageReturn(); // 꺼진다.
                }
                MultiScoreboard.bImageChangeFinish = false;
                MultiScoreboard.bIsGoal = true;
                    MultiScoreboard._CenterPointImg.GetComponent<Image>().sprite = MultiScoreboard.scoreboard_3point;
                    MultiScoreboard.ChangeCenterImage();
            }
        }
    }
}
