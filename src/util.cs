/*
 * Declares shared enums: sound and input kinds, the numeric message codes sent in messages such as
 * "502|no", achievement and movement kinds, scoreboard image kinds and scene numbers.
 */
using UnityEngine;

public enum SOUND_TYPE
{
    NONE,
    BUTTON,
}

public enum InputType
{
    MOUSE,
    FINGER
}

/// <summary>
/// Members without an explicit value count up from the previous one, so MSG_MULTIAISTART is 127;
/// inserting or reordering a member shifts every later code.
/// </summary>
enum MSG_KIND
{
    MSG_FACEBOOK_LINK = 101, 
    MSG_YOUTUBE_LINK, 
    MSG_MOREGAME, 
    MSG_GOOGLELOGIN, 
    MSG_NATIONINFO,
    MSG_REVIEW,
    MSG_ACHIEVEMENT_VIEW, 
    MSG_LEADERBOARD_VIEW, 
    MSG_MULTIGAME,
    MSG_PING,
    MSG_HELP_LINK,
    MSG_SHARE_LINK,
    MSG_SAVEDGAME_SAVE,
    MSG_SAVEDGAME_LOAD,
    MSG_GVELROVOLINK,
    MSG_REWARD,
    MSG_GETUUID,
    MSG_GETMYPATH,
    MSG_GETOPPPATH,
    MSG_SHOWBANDAD,
    MSG_HIDEBANDAD,
    MSG_SHOWMIDAD,
    MSG_HIDEMIDAD,
    MSG_SHOWFULLAD,
    MSG_PURCHASE,
    MSG_MULTIAIMODE,
    MSG_MULTIAISTART,




    /////LeaderBoard
    MSG_LEADERBOARD_COINRANK = 301,
    MSG_LEADERBOARD_MULTIWIN,
    MSG_LEADERBOARD_CLEANSHOTRANK,
    MSG_LEADERBOARD_CHALLENGE_SCORE,

    /////Achievement
    MSG_ACHIEVEMENT_RECORD = 305,

    /// <summary>
    /// Counts up from 501, so MSG_MULTISTART is 502 and MSG_REWARDAD_SHOW is 509.
    /// </summary>
    MSG_MATCHING = 501,
    MSG_MULTISTART,
    MSG_MULTICANCEL,
    MSG_UPGRADE,
    MSG_GOALIN,
    MSG_EXIT,
    MSG_GIVEUP,
    MSG_RETRY,
    MSG_REWARDAD_SHOW,
};
enum ACHIEVE_KIND
{
    achievement_2nd_Thema_open=0,
    achievement_3rd_Thema_open,
    achievement_4st_Thema_open,
    achievement_5st_Thema_open,
    achievement_6st_Thema_open,
    achievement_CleanShot_100_times,
    achievement_CleanShot_1000_times,
    achievement_CleanShot_10000_times,
    achievement_MultiWin_1_times,
    achievement_MultiWin_50_times,
    achievement_MultiWin_100_times,
    achievement_MultiWin_1000_times,
    
};

enum eMoveKind
{
    eMoveKind_None,
    eMoveKind_1,
    eMoveKind_2,
    eMoveKind_3,
    eMoveKind_4,
    eMoveKind_5,
    eMoveKind_6
};

enum eScoreboard_ImageKind
{
    e2PointImage,
    e3PointImage,
    eLevelImage,
    eNewImage,
    eOverImage,
    eTargetImage,
}

/// <summary>
/// Values are cast to int and passed to SceneManager.LoadScene as build indices, so this order must
/// match the build list; Scene_Multi is 5.
/// </summary>
enum SCENENUM
{
    Scene_Intro,
    Scene_Agree,
    Scene_MoreGames,
    Scene_MainMenu,
    Scene_InGame,
    Scene_Multi,
    Scene_Gdpr,
}
