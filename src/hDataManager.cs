/*
 * Holds the game's player state as one persistent Unity component and moves it between memory, an
 * XML file in the app's persistent data folder, and a pipe-separated string exchanged with the
 * Android activity. Awake sets defaults, fixes the file path and then calls LoadData. LoadData
 * either reads the file or, when it is absent, seeds starting values and writes the file through
 * SaveData. SaveData overwrites the existing XML elements or builds the document from scratch,
 * then forwards the same values to the activity when bIsGoogleSign is set. NativeLoadData takes a
 * string in that format back and applies it only when its save counter is not behind iSaveCount,
 * which ties the three stores together.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using LitJson;
using System.IO;
using System.Xml;
using System.Xml.Serialization;



public class hDataManager : MonoBehaviour {

	public bool isFirstUse = false;
	/// <summary>
	/// Absolute path of the XML save file. Awake sets it before calling LoadData, and both LoadData
	/// and SaveData open it, so it must be assigned before either runs.
	/// </summary>
	private string _fullPath;

	private static hDataManager _instance = null;
	/// <summary>
	/// Resolves the single instance lazily: first any hDataManager already in the scene, otherwise
	/// a new GameObject with the component added. AddComponent runs Awake at once and Awake assigns
	/// _instance itself, so the object returned is the one Awake configured and loaded.
	/// </summary>
	public static hDataManager getInstance{

		get {
			if (_instance == null) {
				_instance = FindObjectOfType<hDataManager> ();
			}

			if (_instance == null) {
				GameObject singleTon = new GameObject("hDataManager");
				_instance = singleTon.AddComponent<hDataManager>();

			}

			return _instance;
		}
	}

	public int iCoin;
	public int iDiamond;

	/// <summary>
	/// Per-run stage values; Start zeros the stage fields and SaveData does not write any of them,
	/// so they never outlive a session.
	/// </summary>
	public int iStageLevel;
	public float fLeftTime;
	public int iPurposeScore;
	public int iStageKind;

	public int iEveryDay;
	public int iRecentYear;
	public int iRecentMonth;
	public int iRecentDay;
	public int iReviewCount;

	/// <summary>
	/// The event end fields hold a calendar moment that DoubleEventTimeCompare rebuilds into a
	/// DateTime and compares with the current local time; they are saved to the file and to the
	/// outgoing string.
	/// </summary>
	public bool bIsEventTime;
	public int iEventTimeLeft_min;
	public int iEventTimeLeft_sec;
	public int iEventEnd_Year;
	public int iEventEnd_Month;
	public int iEventEnd_Day;
	public int iEventEnd_hour;
	public int iEventEnd_min;
	public int iEventEnd_sec;

	/// <summary>
	/// LoadData derives bIsGiftTime and the minute and second fields from the stored receive
	/// moment. SaveGiftRecvTime stamps the receive fields with the current clock.
	/// </summary>
	public bool bIsGiftTime;
	public int iGiftTime_min;
	public int iGiftTime_sec;
	public int iGiftRecv_Year;
	public int iGiftRecv_Month;
	public int iGiftRecv_Day;
	public int iGiftRecv_hour;
	public int iGiftRecv_min;
	public int iGiftRecv_sec;

	public int iDestroyBallNum;
	public int iDestroyBallNum2;
	public int iDestroyBallNum3;
	public int iSaveScore;
	public int iGoalCount;

	/// <summary>
	/// Set in Awake and not persisted by SaveData, so it starts at the Awake value on every launch.
	/// </summary>
	public float fRimSpeed;
	public int iRimSizeUP;
	public int iBallNumUP;
	public int iBonusCoinUP;
	public int iOpenStage;
	public int iStageOneMaxScore;
	public int iStageTwoMaxScore;
	public int iStageThreeMaxScore;
	public int iStageFourMaxScore;
	public int iStageFiveMaxScore;
	public int iStageSixMaxScore;
	public int iToTalCleanShot;
	public int iMultiPlayWinCount;
	public int iMaxCoin;

	/// <summary>
	/// shortUUID is filled only from the fifth '-'-separated group of uuid, and only when uuid
	/// splits into at least five groups.
	/// </summary>
	public string uuid;
	public string shortUUID;
	public bool bIsAI;
	public int iEnemyScore = 0;

	public string sOppName;
	public string sOppNation;
	public string sMyName;


	/// <summary>
	/// Icon bytes start null and their load flags false in Awake; nothing in this file fills them
	/// or saves them.
	/// </summary>
	public byte[] btOppIcon; 
	public byte[] btMyIcon;
	public bool bMyIconLoad;
	public bool bOppIconLoad;

	public bool isMultiConnect;
	public int  iMultiTotalCount;
	public bool bMultiIsFirst;

	public bool bIsOppNationRecv;

	public int iOppBallUp;
	public int iOppRimUp;
	public int iOppBonusUp;
	public int iOppMultiWinRate;
	public bool bSendReMatch;
	public bool bRecvReMatch;

	public bool bIsRewardADLoad;
	public bool bIsAgree;
	public bool bIsFirst = false;
	public bool bIsCross = false;
	public bool bIsGoogleSign;

	public bool bIsPopup;
	public bool bTimeCountStart;
	public bool bIsYoutube;

	public string sNation;
	public int iLanguageCode;

	public bool bMultiReStart;

	public string[] sInappList;

	public bool bHighScoreNew;

	public int continueCost;
	public float continueTime;
	public int iMainMenuTapCount;

	public bool bIsFirstStart;
	public bool bIsSound;
	/// <summary>
	/// Makes LoadData run at most once per instance, so later calls keep the in-memory values
	/// instead of rereading the file.
	/// </summary>
	private bool isLoad;

	/// <summary>
	/// Written both to the XML file and as the last field of the outgoing string. NativeLoadData
	/// compares a remote copy against it to reject older data. In this file only LoadData raises
	/// it, by one after loading.
	/// </summary>
	private int iSaveCount;
	public int diaContinueCount;
	public int iUUIDRewardDiaNum;

	public string versionName = "1.0.0";

	/// <summary>
	/// Defaults are set before LoadData so fields the file does not store (session flags,
	/// multiplayer state, timers for a first launch) start from known values. Fields the file does
	/// store are overwritten by either branch of LoadData.
	/// </summary>
	void Awake(){
		bIsRewardADLoad = false;

		isFirstUse      = false;	
		iSaveCount      = 1;
		isLoad          = false;
		bIsSound        = true;
		bIsFirstStart   = false;
		continueTime    = 1.0f;
		continueCost    = 100;
		iMainMenuTapCount = 0;

		// Time Event
		bIsEventTime     = false;
		iEventTimeLeft_min = 0;
		iEventTimeLeft_sec = 0;

		// Gift time
		bIsGiftTime      = false;
		iGiftTime_min    = 0;
		iGiftTime_sec    = 0;
		iGiftRecv_Year   = 3000;
		iGiftRecv_Month  = 1;
		iGiftRecv_Day    = 1;
		iGiftRecv_hour   = 0;
		iGiftRecv_min    = 0;
		iGiftRecv_sec    = 0;

		// Datas
		versionName      = "1.0.0";

		iEveryDay        = 0;
		// These start at today's date, but both branches of LoadData replace them, so the values
		// here matter only until loading finishes.
		iRecentDay       = DateTime.Now.Day;
		iRecentMonth     = DateTime.Now.Month;
		iRecentYear      = DateTime.Now.Year;

		bIsOppNationRecv = false;

		bMultiIsFirst    = true;
		bOppIconLoad     = false;
		bMyIconLoad      = false;
		isMultiConnect   = false;
		btOppIcon        = null;
		btMyIcon         = null;
		iMultiTotalCount = 0;
		iEnemyScore      = 0;
		bIsAI            = false;

		bIsAgree         = false;
		bIsFirst         = true;
		bIsCross         = false;
		bIsGoogleSign    = false;

		fRimSpeed        = 0.4f;

		iStageOneMaxScore = 0;
		iStageTwoMaxScore = 0;
		iStageThreeMaxScore= 0;
		iStageFourMaxScore= 0;
		iStageFiveMaxScore= 0;
		iStageSixMaxScore = 0;
	
		sNation          = string.Empty;
		uuid             = string.Empty;
		shortUUID        = string.Empty;
		iLanguageCode    = 0;
		iOpenStage       = 1;

		iSaveScore       = 0;


		// Claims the singleton slot so getInstance returns this object without searching.
		// DontDestroyOnLoad then keeps it, and the loaded state, across scene changes.
		_instance        = this;
		fLeftTime        = 0;

		DontDestroyOnLoad (gameObject);

		// Must be assigned before the LoadData call below, since LoadData and the SaveData it may
		// trigger both use this path.
		_fullPath = Application.persistentDataPath + "/BasketBallDataSave.xml";

		// uuid was just set to empty, so Split yields a single element and shortUUID stays empty
		// here; LoadData repeats this split after reading the stored uuid.
		string[] uuid_arr = uuid.Split('-');
		if (uuid_arr.Length > 4)
			shortUUID = uuid_arr[4];

		// With int arguments Random.Range excludes the upper bound, so the result is 0 or 1 and
		// bIsYoutube is true or false with equal odds on each launch.
		int YoutubeRandom = UnityEngine.Random.Range (0, 2);
		if (YoutubeRandom == 0)
			bIsYoutube = true;
		else if (YoutubeRandom == 1)
			bIsYoutube = false;

		// Loading inside Awake puts the stored values in place before any Start method in the
		// first scene reads them.
		LoadData ();
		hNetworkMessage.getInstance.CreateObject ();
	
	
	}
	/// <summary>
	/// Has no body; calling it through getInstance is enough to force the singleton to exist.
	/// </summary>
	public void CreateObject(){}
	/// <summary>
	/// Resets per-session counters, shop and multiplayer values after Awake has loaded the file.
	/// None of these fields are written by SaveData, so resetting them leaves saved progress
	/// untouched.
	/// </summary>
	void Start () {
		// Reward Datas
		iUUIDRewardDiaNum = 0;
		diaContinueCount  = 0;

		// MultiData
		bHighScoreNew     = false;
		bMultiReStart     = false;
		iOppBallUp        = 0;
		iOppRimUp         = 0;
		iOppBonusUp       = 0;
		iOppMultiWinRate  = 0;

		// Result Event Ad
		bTimeCountStart   = false;

		// shop count
		iStageKind = 0;
		iDestroyBallNum = 0;
		iDestroyBallNum2 = 0;
		iStageLevel = 0;
		iPurposeScore = 0;
		iGoalCount = 0;

		// Popup
		bIsPopup = false;
		// Keeps the device screen from dimming or locking while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}


	/// <summary>
	/// Writes every persisted field to disk. When the file exists, it rewrites the text of each
	/// child of the first DataInfo/Data node, so the file must already hold every element named
	/// below. SelectSingleNode returns null for a missing element, and the InnerText assignment
	/// then throws before doc.Save, leaving the file unchanged.
	/// </summary>
	public void SaveData(){
		FileInfo fileInfo = new FileInfo(_fullPath);

		if (fileInfo.Exists) {
			XmlDocument doc = new XmlDocument ();
			// A null resolver stops the loader from fetching any external DTD or entity the file
			// may reference.
			doc.XmlResolver = null;
			doc.Load (_fullPath);
			XmlNodeList nList = doc.SelectNodes ("DataInfo/Data");
			XmlNode data = nList [0];
			data.SelectSingleNode ("Coin").InnerText           = iCoin.ToString ();
			data.SelectSingleNode ("Diamond").InnerText        = iDiamond.ToString ();
			data.SelectSingleNode ("BallNum").InnerText        = iBallNumUP.ToString ();
			data.SelectSingleNode ("RimSize").InnerText        = iRimSizeUP.ToString ();
			data.SelectSingleNode ("BonusCoin").InnerText      = iBonusCoinUP.ToString ();
			data.SelectSingleNode ("OpenStage").InnerText      = iOpenStage.ToString ();
			data.SelectSingleNode ("StageOneMaxScore").InnerText   = iStageOneMaxScore.ToString ();
			data.SelectSingleNode ("StageTwoMaxScore").InnerText   = iStageTwoMaxScore.ToString ();
			data.SelectSingleNode ("StageThreeMaxScore").InnerText = iStageThreeMaxScore.ToString ();
			data.SelectSingleNode ("StageFourMaxScore").InnerText  = iStageFourMaxScore.ToString ();
			data.SelectSingleNode ("StageFiveMaxScore").InnerText  = iStageFiveMaxScore.ToString ();
			data.SelectSingleNode ("StageSixMaxScore").InnerText   = iStageSixMaxScore.ToString ();
			data.SelectSingleNode ("totalCleanShot").InnerText     = iToTalCleanShot.ToString ();
			data.SelectSingleNode ("multiWinCount").InnerText      = iMultiPlayWinCount.ToString ();
			data.SelectSingleNode ("multiTotalCount").InnerText    = iMultiTotalCount.ToString ();
			data.SelectSingleNode ("maxCoin").InnerText            = iMaxCoin.ToString ();

			// bool.ToString writes "True" or "False", both of which bool.Parse in LoadData reads
			// back.
			data.SelectSingleNode ("isAgree").InnerText = bIsAgree.ToString ();
			data.SelectSingleNode ("uuid").InnerText = uuid.ToString ();

			data.SelectSingleNode ("EveryDay").InnerText    = iEveryDay.ToString ();
			data.SelectSingleNode ("RecentDay").InnerText   = iRecentDay.ToString ();
			data.SelectSingleNode ("RecentMonth").InnerText = iRecentMonth.ToString ();
			data.SelectSingleNode ("RecentYear").InnerText  = iRecentYear.ToString ();

			data.SelectSingleNode ("GiftRecvYear").InnerText  = iGiftRecv_Year.ToString ();
			data.SelectSingleNode ("GiftRecvMonth").InnerText = iGiftRecv_Month.ToString ();
			data.SelectSingleNode ("GiftRecvDay").InnerText   = iGiftRecv_Day.ToString ();
			data.SelectSingleNode ("GiftRecvHour").InnerText  = iGiftRecv_hour.ToString ();
			data.SelectSingleNode ("GiftRecvMin").InnerText   = iGiftRecv_min.ToString ();
			data.SelectSingleNode ("GiftRecvSec").InnerText   = iGiftRecv_sec.ToString ();

			data.SelectSingleNode ("EventEndYear").InnerText  = iEventEnd_Year.ToString ();
			data.SelectSingleNode ("EventEndMonth").InnerText = iEventEnd_Month.ToString ();
			data.SelectSingleNode ("EventEndDay").InnerText   = iEventEnd_Day.ToString ();
			data.SelectSingleNode ("EventEndHour").InnerText  = iEventEnd_hour.ToString ();
			data.SelectSingleNode ("EventEndMin").InnerText   = iEventEnd_min.ToString ();
			data.SelectSingleNode ("EventEndSec").InnerText   = iEventEnd_sec.ToString ();

			data.SelectSingleNode ("ReviewCount").InnerText = iReviewCount.ToString ();

			data.SelectSingleNode ("isSound").InnerText = bIsSound.ToString ();
			data.SelectSingleNode ("saveCount").InnerText = iSaveCount.ToString ();
			doc.Save (_fullPath);
		} else {
			// With no file yet, this builds DataInfo/Data with one element per field. It uses the
			// same names the branch above updates and LoadData reads, so a file written here is
			// valid input for both. Order is irrelevant to reads because each element is found by
			// name.
			XmlDocument doc = new XmlDocument ();
			doc.AppendChild (doc.CreateXmlDeclaration ("1.0", "utf-8", "yes"));
			XmlNode node = doc.CreateNode (XmlNodeType.Element, "DataInfo", string.Empty);
			doc.AppendChild (node);
			XmlNode node2 = doc.CreateNode (XmlNodeType.Element, "Data", string.Empty);
			node.AppendChild (node2);

			XmlElement element_coin = doc.CreateElement ("Coin");
			element_coin.InnerText = iCoin.ToString ();
			node2.AppendChild (element_coin);

			XmlElement element_diamond = doc.CreateElement ("Diamond");
			element_diamond.InnerText = iDiamond.ToString ();
			node2.AppendChild (element_diamond);

			XmlElement element_ballnum = doc.CreateElement ("BallNum");
			element_ballnum.InnerText = iBallNumUP.ToString ();
			node2.AppendChild (element_ballnum);

			XmlElement element_rimsize = doc.CreateElement ("RimSize");
			element_rimsize.InnerText = iRimSizeUP.ToString ();
			node2.AppendChild (element_rimsize);

			XmlElement element_bonuscoin = doc.CreateElement ("BonusCoin");
			element_bonuscoin.InnerText = iBonusCoinUP.ToString ();
			node2.AppendChild (element_bonuscoin);

			XmlElement element_openstage = doc.CreateElement ("OpenStage");
			element_openstage.InnerText = iOpenStage.ToString ();
			node2.AppendChild (element_openstage);

			XmlElement element_stageOneMaxScore = doc.CreateElement("StageOneMaxScore");
			element_stageOneMaxScore.InnerText = iStageOneMaxScore.ToString();
			node2.AppendChild(element_stageOneMaxScore);

			XmlElement elemnet_stageTwoMaxScore = doc.CreateElement("StageTwoMaxScore");
			elemnet_stageTwoMaxScore.InnerText = iStageTwoMaxScore.ToString();
			node2.AppendChild(elemnet_stageTwoMaxScore);

			XmlElement element_stageThreeMaxScore = doc.CreateElement ("StageThreeMaxScore");
			element_stageThreeMaxScore.InnerText = iStageThreeMaxScore.ToString ();
			node2.AppendChild (element_stageThreeMaxScore);

			XmlElement element_stageFourMaxScore = doc.CreateElement ("StageFourMaxScore");
			element_stageFourMaxScore.InnerText = iStageFourMaxScore.ToString ();
			node2.AppendChild (element_stageFourMaxScore);

			XmlElement element_stageFiveMaxScore = doc.CreateElement ("StageFiveMaxScore");
			element_stageFiveMaxScore.InnerText = iStageFiveMaxScore.ToString ();
			node2.AppendChild (element_stageFiveMaxScore);

			XmlElement element_stageSixMaxScore = doc.CreateElement ("StageSixMaxScore");
			element_stageSixMaxScore.InnerText = iStageSixMaxScore.ToString ();
			node2.AppendChild (element_stageSixMaxScore);

			XmlElement element_totalCleanShot = doc.CreateElement ("totalCleanShot");
			element_totalCleanShot.InnerText = iToTalCleanShot.ToString ();
			node2.AppendChild (element_totalCleanShot);

			XmlElement element_multiWinCount = doc.CreateElement ("multiWinCount");
			element_multiWinCount.InnerText = iMultiPlayWinCount.ToString ();
			node2.AppendChild (element_multiWinCount);

			XmlElement element_multiTotalCount = doc.CreateElement ("multiTotalCount");
			element_multiTotalCount.InnerText = iMultiTotalCount.ToString ();
			node2.AppendChild (element_multiTotalCount);

			XmlElement element_maxCoin = doc.CreateElement ("maxCoin");
			element_maxCoin.InnerText = iMaxCoin.ToString ();
			node2.AppendChild (element_maxCoin);

			XmlElement element_isAgree = doc.CreateElement ("isAgree");
			element_isAgree.InnerText = bIsAgree.ToString ();
			node2.AppendChild (element_isAgree);

			XmlElement element_uuid = doc.CreateElement ("uuid");
			element_uuid.InnerText = uuid.ToString ();
			node2.AppendChild (element_uuid);

			XmlElement element_EveryDay = doc.CreateElement ("EveryDay");
			element_EveryDay.InnerText = iEveryDay.ToString ();
			node2.AppendChild (element_EveryDay);

			XmlElement element_RecentDay = doc.CreateElement ("RecentDay");
			element_RecentDay.InnerText = iRecentDay.ToString ();
			node2.AppendChild (element_RecentDay);

			XmlElement element_RecentMonth = doc.CreateElement ("RecentMonth");
			element_RecentMonth.InnerText = iRecentMonth.ToString ();
			node2.AppendChild (element_RecentMonth);

			XmlElement element_RecentYear = doc.CreateElement ("RecentYear");
			element_RecentYear.InnerText = iRecentYear.ToString ();
			node2.AppendChild (element_RecentYear);

			XmlElement element_GiftRecvYear = doc.CreateElement ("GiftRecvYear");
			element_GiftRecvYear.InnerText = iGiftRecv_Year.ToString ();
			node2.AppendChild (element_GiftRecvYear);

			XmlElement element_GiftRecvMonth = doc.CreateElement ("GiftRecvMonth");
			element_GiftRecvMonth.InnerText = iGiftRecv_Month.ToString ();
			node2.AppendChild (element_GiftRecvMonth);

			XmlElement element_GiftRecvDay = doc.CreateElement ("GiftRecvDay");
			element_GiftRecvDay.InnerText = iGiftRecv_Day.ToString ();
			node2.AppendChild (element_GiftRecvDay);

			XmlElement element_GiftRecvHour = doc.CreateElement ("GiftRecvHour");
			element_GiftRecvHour.InnerText = iGiftRecv_hour.ToString ();
			node2.AppendChild (element_GiftRecvHour);

			XmlElement element_GiftRecvMin = doc.CreateElement ("GiftRecvMin");
			element_GiftRecvMin.InnerText = iGiftRecv_min.ToString ();
			node2.AppendChild (element_GiftRecvMin);

			XmlElement element_GiftRecvSec = doc.CreateElement ("GiftRecvSec");
			element_GiftRecvSec.InnerText = iGiftRecv_sec.ToString ();
			node2.AppendChild (element_GiftRecvSec);

			XmlElement element_EventEndYear = doc.CreateElement ("EventEndYear");
			element_EventEndYear.InnerText = iEventEnd_Year.ToString ();
			node2.AppendChild (element_EventEndYear);

			XmlElement element_EventEndMonth = doc.CreateElement ("EventEndMonth");
			element_EventEndMonth.InnerText = iEventEnd_Month.ToString ();
			node2.AppendChild (element_EventEndMonth);

			XmlElement element_EventEndDay = doc.CreateElement ("EventEndDay");
			element_EventEndDay.InnerText = iEventEnd_Day.ToString ();
			node2.AppendChild (element_EventEndDay);

			XmlElement element_EventEndHour = doc.CreateElement ("EventEndHour");
			element_EventEndHour.InnerText = iEventEnd_hour.ToString ();
			node2.AppendChild (element_EventEndHour);

			XmlElement element_EventEndMin = doc.CreateElement ("EventEndMin");
			element_EventEndMin.InnerText = iEventEnd_min.ToString ();
			node2.AppendChild (element_EventEndMin);

			XmlElement element_EventEndSec = doc.CreateElement ("EventEndSec");
			element_EventEndSec.InnerText = iEventEnd_sec.ToString ();
			node2.AppendChild (element_EventEndSec);

			XmlElement element_ReviewCount = doc.CreateElement ("ReviewCount");
			element_ReviewCount.InnerText = iReviewCount.ToString ();
			node2.AppendChild (element_ReviewCount);

			XmlElement element_isSound = doc.CreateElement ("isSound");
			element_isSound.InnerText = bIsSound.ToString ();
			node2.AppendChild (element_isSound);
			
			XmlElement element_saveCount = doc.CreateElement ("saveCount");
			element_saveCount.InnerText = iSaveCount.ToString ();
			node2.AppendChild (element_saveCount);

			doc.Save (_fullPath);

		}
		// Runs after either branch: the same values are pushed to the Android side as a
		// pipe-separated string.
		if(bIsGoogleSign)
			GooSavedGame ();
	}

	/// <summary>
	/// Reads saved state once per instance. With a file, each element is parsed with int.Parse or
	/// bool.Parse, which throw on missing or malformed text. Without one, starting values are
	/// seeded, a uuid is requested and the file is created. Either way iSaveCount ends one above
	/// the stored value.
	/// </summary>
	public void LoadData(){ 
		if (isLoad) {
			return;
		}
		isLoad = true;
		FileInfo fileInfo = new FileInfo(_fullPath);
		// isFirstUse becomes true only when no save file exists at load time; Awake had cleared
		// it.
		if (fileInfo == null || !(fileInfo.Exists)) {
			isFirstUse = true;
		}
		if (fileInfo != null && fileInfo.Exists) {
			XmlDocument doc = new XmlDocument ();
			doc.XmlResolver = null;
			doc.Load (_fullPath);
			XmlNodeList nList = doc.SelectNodes ("DataInfo/Data");
			XmlNode data = nList [0];
			iDiamond            = int.Parse (data.SelectSingleNode ("Diamond").InnerText);
			iCoin               = int.Parse (data.SelectSingleNode ("Coin").InnerText);
			iBonusCoinUP        = int.Parse (data.SelectSingleNode ("BonusCoin").InnerText);
			iRimSizeUP          = int.Parse (data.SelectSingleNode ("RimSize").InnerText);
			iBallNumUP          = int.Parse (data.SelectSingleNode ("BallNum").InnerText);
			iOpenStage          = int.Parse (data.SelectSingleNode ("OpenStage").InnerText);
			iStageOneMaxScore   = int.Parse (data.SelectSingleNode ("StageOneMaxScore").InnerText);
			iStageTwoMaxScore   = int.Parse (data.SelectSingleNode ("StageTwoMaxScore").InnerText);
			iStageThreeMaxScore = int.Parse (data.SelectSingleNode ("StageThreeMaxScore").InnerText);
			iStageFourMaxScore  = int.Parse (data.SelectSingleNode ("StageFourMaxScore").InnerText);
			iStageFiveMaxScore  = int.Parse (data.SelectSingleNode ("StageFiveMaxScore").InnerText);
			iStageSixMaxScore   = int.Parse (data.SelectSingleNode ("StageSixMaxScore").InnerText);
			iToTalCleanShot     = int.Parse (data.SelectSingleNode ("totalCleanShot").InnerText);
			iMultiPlayWinCount  = int.Parse (data.SelectSingleNode ("multiWinCount").InnerText);
			iMultiTotalCount    = int.Parse (data.SelectSingleNode ("multiTotalCount").InnerText);
			iMaxCoin            = int.Parse (data.SelectSingleNode ("maxCoin").InnerText);

			bIsAgree            = bool.Parse (data.SelectSingleNode ("isAgree").InnerText);
			uuid                = data.SelectSingleNode ("uuid").InnerText;

			// A uuid with fewer than five '-'-separated groups leaves shortUUID empty, as Awake
			// set it.
			string[] uuid_arr = uuid.Split('-');
			if(uuid_arr.Length > 4 && uuid_arr[4] != null)
				shortUUID = uuid_arr[4];

			iEveryDay           = int.Parse (data.SelectSingleNode ("EveryDay").InnerText);
			iRecentDay          = int.Parse (data.SelectSingleNode ("RecentDay").InnerText);
			iRecentMonth        = int.Parse (data.SelectSingleNode ("RecentMonth").InnerText);
			iRecentYear         = int.Parse (data.SelectSingleNode ("RecentYear").InnerText);

			iGiftRecv_Year      = int.Parse (data.SelectSingleNode ("GiftRecvYear").InnerText);
			iGiftRecv_Month     = int.Parse (data.SelectSingleNode ("GiftRecvMonth").InnerText);
			iGiftRecv_Day       = int.Parse (data.SelectSingleNode ("GiftRecvDay").InnerText);
			iGiftRecv_hour      = int.Parse (data.SelectSingleNode ("GiftRecvHour").InnerText);
			iGiftRecv_min       = int.Parse (data.SelectSingleNode ("GiftRecvMin").InnerText);
			iGiftRecv_sec       = int.Parse (data.SelectSingleNode ("GiftRecvSec").InnerText);
			// The gift is ready at once when the last receive was in another year or month, or at
			// least two days earlier in this month. Example: received on day 3 and today is day 5,
			// so 3 <= 5-2 and the gift is ready with a 10-minute display.
			if (iGiftRecv_Year != DateTime.Now.Year || iGiftRecv_Month != DateTime.Now.Month || iGiftRecv_Day <= DateTime.Now.Day-2) {
				bIsGiftTime = true;
				iGiftTime_min = 10;
				iGiftTime_sec = 0;
			} else {
				// Otherwise both moments become seconds counted from the start of the month
				// ((day*24+hour) hours, plus minutes and seconds), so their difference is the
				// elapsed time. Example: received on day 5 at 10:00:00 and now day 5 at 10:03:30
				// gives 210 seconds.
				int recvSeconds = (iGiftRecv_Day * 24 + iGiftRecv_hour) * 3600 + iGiftRecv_min * 60 + iGiftRecv_sec;
				int nowSeconds = (DateTime.Now.Day* 24 + DateTime.Now.Hour) * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second;
				// 600 seconds is the ten-minute wait; once it has passed, the gift is ready.
				if (recvSeconds + 600 <= nowSeconds) {
					bIsGiftTime = true;
					iGiftTime_min = 10;
					iGiftTime_sec = 0;
				} else {
					// While still waiting, the timer fields hold elapsed time, not time left.
					// Continuing the example, 210 seconds becomes 3 minutes 30 seconds and
					// bIsGiftTime stays false.
					int iElapsedSec = nowSeconds - recvSeconds;
					bIsGiftTime = false;
					iGiftTime_min = iElapsedSec / 60;
					iGiftTime_sec = iElapsedSec % 60;
				}
			}

			iEventEnd_Year      = int.Parse (data.SelectSingleNode ("EventEndYear").InnerText);
			iEventEnd_Month     = int.Parse (data.SelectSingleNode ("EventEndMonth").InnerText);
			iEventEnd_Day       = int.Parse (data.SelectSingleNode ("EventEndDay").InnerText);
			iEventEnd_hour      = int.Parse (data.SelectSingleNode ("EventEndHour").InnerText);
			iEventEnd_min       = int.Parse (data.SelectSingleNode ("EventEndMin").InnerText);
			iEventEnd_sec       = int.Parse (data.SelectSingleNode ("EventEndSec").InnerText);
			iReviewCount        = int.Parse(data.SelectSingleNode("ReviewCount").InnerText);
			bIsSound            = bool.Parse (data.SelectSingleNode ("isSound").InnerText);
			iSaveCount          = int.Parse (data.SelectSingleNode ("saveCount").InnerText);
			// The event check runs only once iReviewCount reaches 50. Below that, the event is off
			// whatever the stored end time says.
			if(iReviewCount >= 50)
				DoubleEventTimeCompare ();
			else
				bIsEventTime = false;

		} else {	// 이전 Data가 없는 유저
			// First-launch branch: starting currency, no upgrades, only the first stage open and
			// zero scores. iRecentDay is set to 0 rather than to today.
			iDiamond            = 100;
			iCoin               = 1000;
			iBonusCoinUP        = 0;
			iRimSizeUP          = 0;
			iBallNumUP          = 0;
			iOpenStage          = 1;
			iStageOneMaxScore   = 0;
			iStageTwoMaxScore   = 0;
			iStageThreeMaxScore = 0;
			iStageFourMaxScore  = 0;
			iStageFiveMaxScore  = 0;
			iStageSixMaxScore   = 0;
			iToTalCleanShot     = 0;
			iMultiPlayWinCount  = 0;
			iMultiTotalCount    = 0;
			iMaxCoin            = 300;	
			bIsAgree            = false;
			uuid                = string.Empty;

			iEveryDay           = 1;
			iRecentDay          = 0;
			iRecentMonth        =  DateTime.Now.Month;
			iRecentYear         = DateTime.Now.Year;

			bIsGiftTime         = false;
			iGiftTime_min       = 5;
			iGiftTime_sec       = 0;

			bIsEventTime        = false;
			iEventTimeLeft_min  = 30;
			iEventTimeLeft_sec  = 0;
			// The default end moment lies in the past, so a later DoubleEventTimeCompare treats
			// the event as already over and rolls for a new one.
			iEventEnd_Year      = 2000;
			iEventEnd_Month     = 1;
			iEventEnd_Day       = 1;
			iEventEnd_hour      = 1;
			iEventEnd_min       = 1;
			iEventEnd_sec       = 1;
			iReviewCount        = 0;
			bIsSound            = true;
			iSaveCount          = 1;
			// After requesting a uuid, SaveData writes the file from these defaults so the next
			// launch takes the existing-file branch. iSaveCount is saved as 1 and becomes 2 just
			// below.
			hNetworkMessage.getInstance.GetUUID ();
			SaveData ();
		}

		// Runs on both branches, so the in-memory counter is one above the value read from the
		// file, or 2 on a first launch.
		iSaveCount = iSaveCount + 1;
	}


	//1,234,567 단위 쉼표 찍어주는 함수
	public string MakeCommaNum(int num){
		// Formats a non-negative integer with a comma every three digits. It walks the digits from
		// the right, adds a comma before each fourth digit, then reverses the result. Example:
		// 1234567 builds "765,432,1" and returns "1,234,567"; 999 never reaches a fourth digit and
		// stays "999".
		string digits = num.ToString ();
		// Both strings start null. Concatenating a char onto null yields a one-character string,
		// so no empty initial value is needed.
		string final_str = null;
		string reverse_str = null;
		int cnt = 0;
		for (int i=digits.Length-1; i>-1; i--) {
			if (cnt < 3) {
				cnt++;
				reverse_str += digits [i];
			} else {
				cnt = 1;
				reverse_str +=  ",";
				reverse_str += digits [i];
			}
		}
		for (int i=reverse_str.Length-1; i>-1; i--) {
			final_str += reverse_str [i];
		}
		return final_str;
	}


	/// <summary>
	/// Copies every character except commas, so "1,234,567" gives "1234567", the inverse of
	/// MakeCommaNum. An empty input skips the loop and returns null rather than an empty string.
	/// </summary>
	public string RemoveCommaNum(string commaNum){
		string final_num = null;
		for (int i = 0; i < commaNum.Length; i++) {
			if (commaNum [i].Equals (',')) {
				continue;
			}
			final_num += commaNum [i];
				
		}
		return final_num;
	}

	/// <summary>
	/// Stamps the gift receive fields with the current local time. It does not save, so the stamp
	/// reaches disk only on the next SaveData call. LoadData later measures the gift wait from
	/// these fields.
	/// </summary>
	public void SaveGiftRecvTime(){
		getInstance.iGiftRecv_Year        = DateTime.Now.Year;
		getInstance.iGiftRecv_Month       = DateTime.Now.Month;
		getInstance.iGiftRecv_Day         = DateTime.Now.Day;
		getInstance.iGiftRecv_hour        = DateTime.Now.Hour;
		getInstance.iGiftRecv_min         = DateTime.Now.Minute;
		getInstance.iGiftRecv_sec         = DateTime.Now.Second;
	}

	// 50회 이상 시 30분 안에 펑펑이벤트 실행했는지 체크
	void DoubleEventTimeCompare(){

		// In this file it is called only from LoadData, once iReviewCount reaches 50. The DateTime
		// constructor throws if any stored part is out of range. If now is at or before the stored
		// end, the event is still running.
		DateTime event_end_time = new DateTime (getInstance.iEventEnd_Year, getInstance.iEventEnd_Month, getInstance.iEventEnd_Day, getInstance.iEventEnd_hour, getInstance.iEventEnd_min, getInstance.iEventEnd_sec);
		if (DateTime.Compare (DateTime.Now, event_end_time) <= 0) {
			bIsEventTime = true;
		} else {
			// Otherwise a new event starts with a 3 in 10 chance: Random.Range(1,11) returns 1 to
			// 10, and only 1, 2 or 3 pass. The new end is 30 minutes from now and is saved at
			// once, so a relaunch within that window sees the event as running.
			int iEventProbability = UnityEngine.Random.Range(1,11);
			if (iEventProbability < 4) {
				DateTime eventEnd = DateTime.Now.AddMinutes (30);
				getInstance.iEventEnd_Year        = eventEnd.Year;
				getInstance.iEventEnd_Month       = eventEnd.Month;
				getInstance.iEventEnd_Day         = eventEnd.Day;
				getInstance.iEventEnd_hour        = eventEnd.Hour;
				getInstance.iEventEnd_min         = eventEnd.Minute;
				getInstance.iEventEnd_sec         = eventEnd.Second;
				bIsEventTime = true;
				SaveData ();
			} else {
				bIsEventTime = false;
			}
		}
	}
	/// <summary>
	/// Joins 33 values with '|' at fixed positions: diamonds, coins, bonus, ball count and open
	/// stage at 0 to 4; stage best scores at 5 to 10; stats at 11 to 14; daily fields at 15 to 18;
	/// gift receive time at 19 to 24; event end at 25 to 30; iRimSizeUP at 31; and iSaveCount last
	/// at 32. NativeLoadData reads by these positions, so the order must stay in step.
	/// </summary>
	void GooSavedGame(){
			string GooSaveData = string.Empty;
			GooSaveData  = iDiamond.ToString () + "|";
			GooSaveData += iCoin.ToString () + "|";
			GooSaveData += iBonusCoinUP.ToString () + "|";
			GooSaveData += iBallNumUP.ToString () + "|";
			GooSaveData += iOpenStage.ToString () + "|";
			GooSaveData += iStageOneMaxScore.ToString () + "|";
			GooSaveData += iStageTwoMaxScore.ToString () + "|";
			GooSaveData += iStageThreeMaxScore.ToString () + "|";
			GooSaveData += iStageFourMaxScore.ToString () + "|";
			GooSaveData += iStageFiveMaxScore.ToString () + "|";
			GooSaveData += iStageSixMaxScore.ToString () + "|";
			GooSaveData += iToTalCleanShot.ToString () + "|";
			GooSaveData += iMultiPlayWinCount.ToString () + "|";
			GooSaveData += iMultiTotalCount.ToString () + "|";
			GooSaveData += iMaxCoin.ToString () + "|";
			GooSaveData += iEveryDay.ToString () + "|";
			GooSaveData += iRecentDay.ToString () + "|";
			GooSaveData += iRecentMonth.ToString () + "|";
			GooSaveData += iRecentYear.ToString () + "|";
			GooSaveData += iGiftRecv_Year.ToString () + "|";
			GooSaveData += iGiftRecv_Month.ToString () + "|";
			GooSaveData += iGiftRecv_Day.ToString () + "|";
			GooSaveData += iGiftRecv_hour.ToString () + "|";
			GooSaveData += iGiftRecv_min.ToString () + "|";
			GooSaveData += iGiftRecv_sec.ToString () + "|";
			GooSaveData += iEventEnd_Year.ToString () + "|";
			GooSaveData += iEventEnd_Month.ToString () + "|";
			GooSaveData += iEventEnd_Day.ToString () + "|";
			GooSaveData += iEventEnd_hour.ToString () + "|";
			GooSaveData += iEventEnd_min.ToString () + "|";
			GooSaveData += iEventEnd_sec.ToString () + "|";
			GooSaveData += iRimSizeUP.ToString () + "|";
			GooSaveData += iSaveCount.ToString ();
			// Calls the current Android activity's mySavedGameSave method through Unity's Java
			// bridge; AndroidJavaClass is only usable in an Android player.
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("mySavedGameSave", GooSaveData);
	}

	/// <summary>
	/// Applies a string in the GooSavedGame layout. Index 32 is read first, so a string with fewer
	/// than 33 fields, or a non-numeric counter, throws before any value changes. A remote counter
	/// below iSaveCount is ignored; an equal or higher one is applied. Example: local 5 with remote
	/// 4 returns, while remote 5 overwrites.
	/// </summary>
	public void NativeLoadData(string data){
		
		string[] dataArr = data.Split ('|');
		if(dataArr[32] != null)
		if (int.Parse (dataArr [32]) < iSaveCount) {
			return;
		}
		if (dataArr [0] != null)
			iDiamond = int.Parse (dataArr [0]);
		if (dataArr [1] != null)
			iCoin = int.Parse (dataArr [1]);
		if (dataArr [2] != null)
			iBonusCoinUP = int.Parse (dataArr [2]);
		if (dataArr [3] != null)
			iBallNumUP = int.Parse (dataArr [3]);
		if (dataArr [4] != null)
			iOpenStage = int.Parse (dataArr [4]);
		if (dataArr [5] != null)
			iStageOneMaxScore = int.Parse (dataArr [5]);
		if (dataArr [6] != null)
			iStageTwoMaxScore = int.Parse (dataArr [6]);
		if (dataArr [7] != null)
			iStageThreeMaxScore = int.Parse (dataArr [7]);
		if (dataArr [8] != null)
			iStageFourMaxScore = int.Parse (dataArr [8]);
		if (dataArr [9] != null)
			iStageFiveMaxScore = int.Parse (dataArr [9]);
		if (dataArr [10] != null)
			iStageSixMaxScore = int.Parse (dataArr [10]);
		if (dataArr [11] != null)
			iToTalCleanShot = int.Parse (dataArr [11]);
		if (dataArr [12] != null)
			iMultiPlayWinCount = int.Parse (dataArr [12]);
		if (dataArr [13] != null)
			iMultiTotalCount = int.Parse (dataArr [13]);
		if (dataArr [14] != null)
			iMaxCoin = int.Parse (dataArr [14]);
		if (dataArr [15] != null)
			iEveryDay = int.Parse (dataArr [15]);
		if (dataArr [16] != null)
			iRecentDay = int.Parse (dataArr [16]);
		if (dataArr [17] != null)
			iRecentMonth = int.Parse (dataArr [17]);
		if (dataArr [18] != null)
			iRecentYear = int.Parse (dataArr [18]);
		if (dataArr [19] != null)
			iGiftRecv_Year = int.Parse (dataArr [19]);
		if (dataArr [20] != null)
			iGiftRecv_Month = int.Parse (dataArr [20]);
		if (dataArr [21] != null)
			iGiftRecv_Day = int.Parse (dataArr [21]);
		if (dataArr [22] != null)
			iGiftRecv_hour = int.Parse (dataArr [22]);
		if (dataArr [23] != null)
			iGiftRecv_min = int.Parse (dataArr [23]);
		if (dataArr [24] != null)
			iGiftRecv_sec = int.Parse (dataArr [24]);
		// Positions 25 to 30 (event end time) are not read, so the local event end survives a
		// remote load. iRimSizeUP comes from 31, and the counter from 32 replaces the local one.
		if (dataArr [31] != null)
			iRimSizeUP = int.Parse (dataArr [31]);
		if (dataArr [32] != null)
			iSaveCount = int.Parse (dataArr [32]);

		// Persists the applied values to the XML file and, when bIsGoogleSign is set, sends them
		// straight back out through GooSavedGame.
		SaveData ();
	}


}
