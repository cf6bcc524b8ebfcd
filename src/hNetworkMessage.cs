/*
 * Bridges the game and the native platform, and keeps all shared results in hDataManager. Outgoing
 * calls are flattened into pipe-separated strings such as "kind|a|b" and passed to GetCSMessage on
 * the Android current activity. Each incoming method takes one string and parses it by hand on '|'
 * or by position. It writes the values into hDataManager, sometimes saves, and then prods scene
 * objects found with FindObjectOfType. The component is a scene-surviving singleton, and on waking
 * it sends the app's persistent data path to the native side.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Text;
using LitJson;

public class hNetworkMessage : MonoBehaviour
{
    /// <summary>
    /// Name pool for opponents generated in NativeMatchingFail, picked uniformly by index.
    /// </summary>
    private string[] AIName = { "Sophia"  , "Aiden" , "Emma"   , "Aiden" , "Olivia" , "Liam"  , "Ava"    , "Mia"    , "Noah"   , "Zoe"    , "Mason" , "Lily"    , "Ethan" , "Emily"  , "Caden" , "Chloe"   , "Caden" , "Logan"   , "Avery"  , "Jack"   , "Layla"  , "Luke"  , "Harper"   , "James" , "Ella"  , "Jayce"  , "Amelia" , "Caleb"  , "Riley"  , "Aria"   , "Carter" , "Hailey" , "Ryan"  , "Hannah" , "Oliver" , "Evelyn" , "Daniel" , "Adalyn" , "Henry"  , "Ellie"  , "Owen"  , "Nora"   , "Dylan" , "Grace"  , "Isaac" , "Anna"  , "Wyatt" , "Sarah"  , "Andrew" , "Leah"   , "Josha" , "Kylie"  , "Eli"   , "Mila"   , "Claire" , "David"  , "Samuel" , "Evan"   , "Lucas"  , "Gavin" };

    public hNetworkMessage() {
    }

	private static hNetworkMessage _instance = null;

	/// <summary>
	/// Lazily resolves the instance: it first looks for an existing component in the loaded scenes,
	/// then creates a GameObject named "hNetworkMessage" with one attached.
	/// </summary>
	public static hNetworkMessage getInstance{
		get{
			if(_instance == null){
                _instance = FindObjectOfType<hNetworkMessage>();
            }

			if(_instance == null){
				var singleObject = new GameObject("hNetworkMessage");
				_instance = singleObject.AddComponent<hNetworkMessage>();
			}
        

			return _instance;
		}
    }
    
	/// <summary>
	/// Whichever instance wakes last becomes _instance. DontDestroyOnLoad keeps it alive across
	/// LoadScene calls, so native callbacks still find it after scene changes.
	/// </summary>
	void Awake(){
		_instance = this;
        DontDestroyOnLoad(gameObject);

        JniMessageStr((int)MSG_KIND.MSG_GETMYPATH, Application.persistentDataPath);
    }

	public void CreateObject(){
	}

	/// <summary>
	/// The overloads all fall through to the three-int form, with num2 defaulting to 0.
	/// </summary>
	public void JniMessage(int msgKind, int num1){
        JniMessage(msgKind, num1, 0);
    }

    /// <summary>
    /// Message kinds sent as plain ints; the enum overloads only cast them.
    /// </summary>
    public enum eMessage
    {
        eLink = 112,
        eAdRequest = 120,
        eAdDelete = 121,
        eOnPause = 122,
        eOnResume = 123,
        ehasReview = 124,
        eBillingBuy = 125,
    }

    public void JniMessage(eMessage msgKind, int num1){
        JniMessage((int)msgKind, num1, 0);
    }

    public void JniMessage(eMessage msgKind, int num1, int num2){
        JniMessage((int)msgKind, num1, num2);
    }

    /// <summary>
    /// Builds "kind|num1|num2"; for example, JniMessage(eMessage.eAdRequest, 3) sends "120|3|0". It
    /// looks up UnityPlayer.currentActivity on every call, so it depends on the Android Java
    /// classes being present.
    /// </summary>
    public void JniMessage(int msgKind , int num1 , int num2 ) {
        string strMsg;
        strMsg = msgKind.ToString() + "|" + num1.ToString() + "|" + num2.ToString();

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
        AndroidJavaObject currentActivityObject = jc.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivityObject.Call("GetCSMessage", strMsg);
    }

    public void SavedGameSave_IOS(string data){
	}

	public void RewardCheck(){
	}

	/// <summary>
	/// Same transport, but the middle field is a string and the last field is fixed at 99. For
	/// example, kind 7 with "/data/x" sends "7|/data/x|99". A '|' inside str1 adds a field
	/// boundary.
	/// </summary>
	public void JniMessageStr(int msgKind, string str1){
        //혹시 모를 오류땜에 이벤트 스레드에서 구별하기위해 상수 추가 (99)
        int num1 = 99;
        string strMsg;
        strMsg = msgKind.ToString() + "|" + str1 + "|" + num1.ToString();

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
        AndroidJavaObject currentActivityObject = jc.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivityObject.Call("GetCSMessage", strMsg);
    }

    /// <summary>
    /// Characters before the first '|' form the nation, those between the first and second form the
    /// language code, and anything after a second '|' is dropped. For example, "kr|3" gives sNation
    /// "kr" and iLanguageCode 3. int.Parse throws if the code part is empty or not numeric.
    /// </summary>
    public void NativeNationAndLanguage(string data)
    {
        string strNation = string.Empty;
        string strLanguageCode = string.Empty;

        int cnt = 0;
        for(int i=0; i<data.Length; i++)
        {
            if (data[i] == '|')
            {
                cnt++;
            }
            else if (cnt == 0)
            {
                strNation += data[i];
            }
            else if (cnt == 1)
            {
                strLanguageCode += data[i];
            }
        }

        hDataManager.getInstance.sNation = strNation;
        hDataManager.getInstance.iLanguageCode = int.Parse(strLanguageCode);
    }

    public void GetNationFromIOS(string strData)
    {
        hDataManager.getInstance.sNation = strData;
    }

    public void GetLanguageFromIOS(string StrNum)
    {
        int iNum = int.Parse(StrNum);
        hDataManager.getInstance.iLanguageCode = iNum;
    }

    /// <summary>
    /// shortUUID is the fifth '-'-separated group of the native UUID, so the value needs at least
    /// five groups or indexing throws. Unlike RecvUUIDfromIOS, this path does not save.
    /// </summary>
    public void GetUUID()
    {
        AndroidJavaClass _ajcDll = new AndroidJavaClass("com.velrovo.basketball.Basketballking");
        hDataManager.getInstance.uuid = _ajcDll.CallStatic<string>("getDeviceUuid");

        string[] split = hDataManager.getInstance.uuid.Split('-');
        hDataManager.getInstance.shortUUID = split[4];
    }

    /// <summary>
    /// Same fifth-group extraction as GetUUID, followed by a save.
    /// </summary>
    public void RecvUUIDfromIOS(string uuid)
    {
        hDataManager.getInstance.uuid = uuid;

        string[] split = hDataManager.getInstance.uuid.Split('-');
        hDataManager.getInstance.shortUUID = split[4];

        hDataManager.getInstance.SaveData();
    }

    /// <summary>
    /// A value of -1 means no reward and changes nothing. Any other number is stored as the diamond
    /// amount, and the reward panel is opened on the StageSelectManager, which must be in the
    /// scene.
    /// </summary>
    public void NativeRewardResult(string data)
    {
        int rewardDia = int.Parse(data);

        if(rewardDia != -1)
        {
            hDataManager.getInstance.iUUIDRewardDiaNum = rewardDia;

            FindObjectOfType<StageSelectManager>().rewardPanel.SetActive(true);
        }
        else
        {

        }
    }

    /// <summary>
    /// -1 marks the player signed out, and 1 marks them signed in and refreshes the button image if
    /// one exists. Any other value leaves bIsGoogleSign unchanged.
    /// </summary>
    public void GoogleSignResult(string data)
    {
        int googleIndex = int.Parse(data);

        if(googleIndex == -1)
        {
            hDataManager.getInstance.bIsGoogleSign = false;
        }
        else if(googleIndex == 1)
        {
            hDataManager.getInstance.bIsGoogleSign = true;

            buttomImgChange BtImg = FindObjectOfType<buttomImgChange>();
            if(BtImg != null)
            {
                BtImg.ButtonImageSet();
            }
        }
    }

    public void PlayerName( string data)
    {
        hDataManager.getInstance.sMyName = data;
    }

    /// <summary>
    /// The file is read whole as text and re-encoded to UTF-8 bytes. The reader throws if
    /// oppIcon.png is missing from persistentDataPath. bOppIconLoad tells readers that btOppIcon is
    /// filled.
    /// </summary>
    public void OppName(string data)
    {
        hDataManager.getInstance.sOppName = data;

        //이미지 불러오기
        System.IO.StreamReader arrayReader = new System.IO.StreamReader(Application.persistentDataPath + "/oppIcon.png");

        string strTemp = arrayReader.ReadToEnd();

        arrayReader.Close();

        hDataManager.getInstance.btOppIcon = Encoding.UTF8.GetBytes(strTemp);

        hDataManager.getInstance.bOppIconLoad = true;
    }

    public void OppNation(string data)
    {
        // The first character sets turn order: '0' makes us first, '1' makes us second, and
        // anything else keeps the previous value. An empty string throws here.
        if(data[0] == '0') 
        { 
            hDataManager.getInstance.bMultiIsFirst = true ; 
        }
        else if(data[0] == '1')
        {
            hDataManager.getInstance.bMultiIsFirst = false;
        }

        string Nation = null;

        // The nation starts at index 2, skipping the character after the order flag. For example,
        // "0|us" gives "us"; with two or fewer characters, the nation stays null.
        for ( int i = 2; i < data.Length ; i++)
        {
            Nation += data[i];
        }

        hDataManager.getInstance.sOppNation = Nation;

        hDataManager.getInstance.bIsOppNationRecv = true;
        // Hides the waiting panel once the opponent's nation is known; a MultiWaitingPanel must
        // exist in the scene.
        FindObjectOfType<MultiWaitingPanel>().activeChange(false);
    }

    public void OppIcon(string data)
    {
        hDataManager.getInstance.btOppIcon = Encoding.UTF8.GetBytes(data);
    }

    /// <summary>
    /// data is ignored; the icon is loaded from myIconTxt.png in the same way OppName loads the
    /// opponent's icon.
    /// </summary>
    public void MyIcon(string data)
    {
        System.IO.StreamReader arrayReader = new System.IO.StreamReader(Application.persistentDataPath + "/myIconTxt.png");

        string strTemp = arrayReader.ReadToEnd();

        arrayReader.Close();

        hDataManager.getInstance.btMyIcon = Encoding.UTF8.GetBytes(strTemp);

        hDataManager.getInstance.bMyIconLoad = true;
    }

    /// <summary>
    /// The argument is unused; this only passes persistentDataPath to a static method on the native
    /// class.
    /// </summary>
    public void SendFilePath(string temp)
    {
        AndroidJavaClass _ajcDll = new AndroidJavaClass("com.velrovo.basketball.Basketballking");
        _ajcDll.CallStatic("getMyIconSavePath",Application.persistentDataPath);
    }

    /// <summary>
    /// Splits at the first '|' into a numeric kind and a payload; for example, "5|no" gives kind 5
    /// and payload "no". With no '|', or one at index 0, str1 stays null and int.Parse throws.
    /// </summary>
    public void NativeMultiMsg(string data)
    {
        int separatorIndex = 0;
        string str1 = null;
        string str2 = null;

        for( int i = 0 ; i < data.Length ; i++ )
        {
            if( data[i] == '|')
            {
                separatorIndex = i;
                break;
            }
        }

        

        for (int i = 0 ; i < separatorIndex ; i++ )
        {
            str1 += data[i];
        }

        for (int i = separatorIndex + 1 ; i < data.Length ; i++)
        {
            str2 += data[i];
        }

        int kind = int.Parse(str1);

        switch ((MSG_KIND)kind)
        {
            // Matching has started, so the waiting panel is shown and its state switched on.
            case MSG_KIND.MSG_MATCHING:
                MultiWaitingPanel _MultiWaitingPanel = FindObjectOfType<MultiWaitingPanel>();
                _MultiWaitingPanel.activeChange(true);
                _MultiWaitingPanel.gameObject.SetActive(true);
                break;

            // A payload of exactly "no" means no human opponent, so the match runs against the AI.
            case MSG_KIND.MSG_MULTISTART:
                if (str2 == "no")
                {
                    hDataManager.getInstance.bIsAI = true;
                }
                else
                {
                    hDataManager.getInstance.bIsAI = false;
                }

                // Entry fee by stage kind: 1→500, 2→1000, 3→5000, 4→50000, 5→500000, 6→5000000
                // coins. Other kinds pay nothing, and the balance is saved before play starts.
                if (hDataManager.getInstance.iStageKind == 1)
                {
                    hDataManager.getInstance.iCoin -= 500;
                }
                else if (hDataManager.getInstance.iStageKind == 2)
                {
                    hDataManager.getInstance.iCoin -= 1000;
                }
                else if (hDataManager.getInstance.iStageKind == 3)
                {
                    hDataManager.getInstance.iCoin -= 5000;
                }
                else if (hDataManager.getInstance.iStageKind == 4)
                {
                    hDataManager.getInstance.iCoin -= 50000;
                }
                else if (hDataManager.getInstance.iStageKind == 5)
                {
                    hDataManager.getInstance.iCoin -= 500000;
                }
                else if (hDataManager.getInstance.iStageKind == 6)
                {
                    hDataManager.getInstance.iCoin -= 5000000;
                }
                hDataManager.getInstance.SaveData();
                matchingOpp mMatchOpp = FindObjectOfType<matchingOpp>();
                if( mMatchOpp != null)
                {
                    mMatchOpp.StartMultiPlay();
                }

                break;

            default:
            break;
        }
    }

    public void NativeOppUpgrade(string data)
    {
        string[] strSplit = data.Split('|');

        // Expects "ball|rim|bonus|winrate", such as "2|1|3|55". With fewer than four fields the
        // previous values stay, and fields beyond the fourth are ignored.
        if (strSplit.Length < 4 || strSplit[3] == null) { return;  }

        hDataManager.getInstance.iOppBallUp = int.Parse(strSplit[0]);
        hDataManager.getInstance.iOppRimUp = int.Parse(strSplit[1]);
        hDataManager.getInstance.iOppBonusUp = int.Parse(strSplit[2]);
        hDataManager.getInstance.iOppMultiWinRate = int.Parse(strSplit[3]);

    }

    public void NativeOppExit(string data)
    {
        // Returns early on repeat notices, since the first one already switched the match to AI.
        if( hDataManager.getInstance.bIsAI == true) { return; }

        hDataManager.getInstance.bIsAI = true;

        MultiManager _MultiManager = FindObjectOfType<MultiManager>();
        if(_MultiManager != null)
        {
            _MultiManager._isOppExit = true;
        }
        

        // If the result panel is up, only its retry button changes; otherwise the match in
        // progress continues, with the enemy score view starting its AI coroutine.
        ResultPanel_m ResultPanel = FindObjectOfType<ResultPanel_m>();


        if (ResultPanel != null)
        {
            ResultPanel.SetRetryFindBt();
        }
        else
        {
            EnemyScoreView_m _EnemyScoreView = FindObjectOfType<EnemyScoreView_m>();
            if( _EnemyScoreView != null)
            {
                _EnemyScoreView.StartCoroutine("StartAI");
            }
            
        }
    }

    public void NativeMatchingFail(string data)
    {
        //AI 대전으로 전환
        hDataManager.getInstance.bIsAI = true;
        // Random.Range with ints excludes the maximum, so the fake win rate is 30–45 and the
        // nation roll is 1–5.
        hDataManager.getInstance.iOppMultiWinRate = UnityEngine.Random.Range(30, 46);
        //상대방 랜덤 국가 생성
        int tempRandomNation = UnityEngine.Random.Range(1, 6);
        switch (tempRandomNation)
        {
            case 1:
                hDataManager.getInstance.sOppNation = "us";
                break;
            case 2:
                hDataManager.getInstance.sOppNation = "gb";
                break;
            case 3:
                hDataManager.getInstance.sOppNation = "au";
                break;
            case 4:
                hDataManager.getInstance.sOppNation = "ca";
                break;
            case 5:
                hDataManager.getInstance.sOppNation = "none";
                break;
            default:
                hDataManager.getInstance.sOppNation = "none";
                break;
        }

        //상대방 닉네임 생성
        int rand = UnityEngine.Random.Range(0, AIName.Length);
        // The name is drawn from AIName, so any entry, including repeated ones, can come up.
        hDataManager.getInstance.sOppName = AIName[rand];

        FindObjectOfType<MultiWaitingPanel>().activeChange(false);

        hDataManager.getInstance.bIsOppNationRecv = true;

        //상대방 업그레이드 얼마나 해쏘영??
        if (hDataManager.getInstance.iStageKind >= 3)
        {
            // The roll is 1–100. Bands: 1–10 ball only, 11–20 rim only, 21–30 bonus only, 31–45
            // ball+rim, 46–60 ball+bonus, 61–75 rim+bonus, 76–100 all three. Ball and rim levels
            // are 1–3 and bonus is 1–5; stage kinds below 3 get no upgrades.
            int tempRandomNumUp = UnityEngine.Random.Range(1, 101);

            if (tempRandomNumUp <= 10)
            {
                hDataManager.getInstance.iOppBallUp = UnityEngine.Random.Range(1, 4);
                hDataManager.getInstance.iOppRimUp = 0;
                hDataManager.getInstance.iOppBonusUp = 0;
            }
            else if (tempRandomNumUp <= 20)
            {
                hDataManager.getInstance.iOppBallUp = 0;
                hDataManager.getInstance.iOppRimUp = UnityEngine.Random.Range(1, 4);
                hDataManager.getInstance.iOppBonusUp = 0;
            }
            else if (tempRandomNumUp <= 30)
            {
                hDataManager.getInstance.iOppBallUp = 0;
                hDataManager.getInstance.iOppRimUp = 0;
                hDataManager.getInstance.iOppBonusUp = UnityEngine.Random.Range(1, 6);
            }
            else if (tempRandomNumUp <= 45)
            {
                hDataManager.getInstance.iOppBallUp = UnityEngine.Random.Range(1, 4);
                hDataManager.getInstance.iOppRimUp = UnityEngine.Random.Range(1, 4);
                hDataManager.getInstance.iOppBonusUp = 0;
            }
            else if (tempRandomNumUp <= 60)
            {
                hDataManager.getInstance.iOppBallUp = UnityEngine.Random.Range(1, 4);
                hDataManager.getInstance.iOppRimUp = 0;
                hDataManager.getInstance.iOppBonusUp = UnityEngine.Random.Range(1, 6);
            }
            else if (tempRandomNumUp <= 75)
            {
                hDataManager.getInstance.iOppBallUp = 0;
                hDataManager.getInstance.iOppRimUp = UnityEngine.Random.Range(1, 4);
                hDataManager.getInstance.iOppBonusUp = UnityEngine.Random.Range(1, 6);
            }
            else
            {
                hDataManager.getInstance.iOppBallUp = UnityEngine.Random.Range(1, 4);
                hDataManager.getInstance.iOppRimUp = UnityEngine.Random.Range(1, 4);
                hDataManager.getInstance.iOppBonusUp = UnityEngine.Random.Range(1, 6);
            }

        }
        else
        {
            hDataManager.getInstance.iOppBallUp = 0;
            hDataManager.getInstance.iOppRimUp = 0;
            hDataManager.getInstance.iOppBonusUp = 0;
        }
    }

    public void RecvMultiRematch(string str)
    {
        //상대방이 나와 리매치 했는지 체크
        if (hDataManager.getInstance.bSendReMatch)
        {
            //상대방이 이미 내게 리매치 요청중이었다면 베팅금 차감후 시작
            MultiManager mMultiManager = FindObjectOfType<MultiManager>();
            // With bSendReMatch set, both sides have asked for a rematch. The bet is collected,
            // the same per-stage fee as MULTISTART is deducted, and the multi scene reloads.
            if (mMultiManager != null)
            {
                mMultiManager.GetBettingMoney();
            }

            switch (hDataManager.getInstance.iStageKind)
            {
                case 1:
                    hDataManager.getInstance.iCoin -= 500;
                    break;
                case 2:
                    hDataManager.getInstance.iCoin -= 1000;
                    break;
                case 3:
                    hDataManager.getInstance.iCoin -= 5000;
                    break;
                case 4:
                    hDataManager.getInstance.iCoin -= 50000;
                    break;
                case 5:
                    hDataManager.getInstance.iCoin -= 500000;
                    break;
                case 6:
                    hDataManager.getInstance.iCoin -= 5000000;
                    break;
            }

            // timeScale is reset to 1 before the reload so that the new match runs at normal
            // speed.
            Time.timeScale = 1.0f;

            hDataManager.getInstance.bRecvReMatch = true;
            SceneManager.LoadScene((int)SCENENUM.Scene_Multi);
        }
        else//아니라면 iOS처럼 액션 처리
        {
            Time.timeScale = 1.0f;

            hDataManager.getInstance.bRecvReMatch = true;

            // Without our own request, the retry button is only flagged; a ReTryBt_m must exist in
            // the scene.
            FindObjectOfType<ReTryBt_m>().RecvRematch = true;
        }
    }

    //인앱 결제 리스트 조회
    public void RecvInappList(string data)
    {
        string[] _newInappArray;

        // A null list becomes six null entries; otherwise there is one entry per '|' field.
        if (data == null)
        {
            _newInappArray = new string[6];
        }
        else
        {
            _newInappArray = data.Split('|');
        }
        

        hDataManager.getInstance.sInappList = _newInappArray;
    }

    //인앱 결제
    public void RecvInappPurchase(string data)
    {
        int _diamond = int.Parse(data);

        // Product index to diamonds: 0→500, 1→1250, 2→2750, 3→6000, 4→16250, 5→35000. Any other
        // index grants nothing and skips the save.
        switch (_diamond)
        {
            case 0:
                hDataManager.getInstance.iDiamond += 500;
                hDataManager.getInstance.SaveData();
                break;
            case 1:
                hDataManager.getInstance.iDiamond += 1250;
                hDataManager.getInstance.SaveData();
                break;
            case 2:
                hDataManager.getInstance.iDiamond += 2750;
                hDataManager.getInstance.SaveData();
                break;
            case 3:
                hDataManager.getInstance.iDiamond += 6000;
                hDataManager.getInstance.SaveData();
                break;
            case 4:
                hDataManager.getInstance.iDiamond += 16250;
                hDataManager.getInstance.SaveData();
                break;
            case 5:
                hDataManager.getInstance.iDiamond += 35000;
                hDataManager.getInstance.SaveData();
                break;
        }
    }

    public void RewardAdLoaded()
    {
        hDataManager.getInstance.bIsRewardADLoad = true;
    }

    /// <summary>
    /// Each call grants 30 diamonds and saves, so every rewarded callback pays out once.
    /// </summary>
    public void RewardAdOnRewarded()
    {
        hDataManager.getInstance.iDiamond += 30;
        hDataManager.getInstance.SaveData();
    }
}
