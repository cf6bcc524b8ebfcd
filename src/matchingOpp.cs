/*
 * Drives the matchmaking screen. Each frame it checks the shared data manager for a newly received
 * opponent. When one arrives, it shows that opponent's flag, icon and shortened name, and hides
 * the search image and the cancel button; for an AI opponent it also sends the multiplayer start
 * message after one second. Once StartMultiPlay is called, CreateCoin keeps restarting itself,
 * each round placing one coin near each of the two coin origins from a pool built in Awake, and
 * after the last round ChangeScene loads the multiplayer scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class matchingOpp : MonoBehaviour
{
    public GameObject oppNation, oppIcon, SearchImg, oppName, cancelBt;
    public GameObject coinPos1, coinPos2;
    public GameObject purposeImg;
    /// <summary>
    /// Anchored positions of coinPos1 and coinPos2, read once in Start; player coins scatter around
    /// the first and opponent coins around the second.
    /// </summary>
    Vector2 coinBasicPosition, coinBasicPosition2;
    /// <summary>
    /// Number of CreateCoin rounds run so far, which decides when the coin sequence ends.
    /// </summary>
    int coinCount;

    public GameObject[] coinImg;

    private void Awake()
    {
       // Without includeInactive only active CoinTurnning children are found, so each one is
       // collected and then hidden to serve as a reusable pooled coin.
       CoinTurnning[] imgArray = transform.GetComponentsInChildren<CoinTurnning>();
        coinImg = new GameObject[imgArray.Length];

        for (int i = 0; i < imgArray.Length; i++)
        {
            coinImg[i] = imgArray[i].gameObject;
            coinImg[i].SetActive(false);
        }
    }

    void Start()
    {
        cancelBt.SetActive(true);
        coinBasicPosition = coinPos1.GetComponent<RectTransform>().anchoredPosition;
        coinBasicPosition2 = coinPos2.GetComponent<RectTransform>().anchoredPosition;
        coinCount = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame; clearing the flag at once makes the opponent display run only once
        // per received opponent.
        if (hDataManager.getInstance.bIsOppNationRecv)
        {
            hDataManager.getInstance.bIsOppNationRecv = false;

            // Falls back to the "none" sprite when no flag resource matches the received nation
            // code.
            Sprite nationImg = Resources.Load<Sprite>("UI/etc/middle/" + hDataManager.getInstance.sOppNation);
            if (nationImg == null)
            {
                nationImg = Resources.Load<Sprite>("UI/etc/middle/none");
            }
            oppNation.GetComponent<Image>().sprite = nationImg;            

            hDataManager.getInstance.bOppIconLoad = false;
            oppIcon.SetActive(true);
            SearchImg.SetActive(false);

            if (hDataManager.getInstance.bIsAI)
            {
                // Random.Range with integer bounds excludes the upper one, so one of the profile
                // images 1 through 9 is picked.
                oppIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/etc/GoogleIcon/multi_matching_profile" + Random.Range(1, 10));
            }
            else
            {
                byte[] bytes;
                //이미지 URL 변환에 사용할 로컬경로.
                string iconPath = Application.persistentDataPath + "/oppIcon.png";

                if (System.IO.File.Exists(iconPath))
                {
                    Texture2D texture = null;
                    //이미지를 읽어옴. 
                    bytes = System.IO.File.ReadAllBytes(iconPath);
                    //텍스쳐 만듬.
                    texture = new Texture2D(130, 130);
                    //텍스쳐에 이미지 넣고.
                    if (texture.LoadImage(bytes))
                    //텍스쳐 사이즈 받아와서.
                    {
                        // LoadImage replaces the 130x130 starting size with the decoded image's
                        // size, so the sprite covers the whole image with a centered pivot.
                        oppIcon.GetComponent<Image>().sprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                    }
                    else
                    {
                        // The icon is hidden when the saved file cannot be decoded or, below, does
                        // not exist.
                        oppIcon.SetActive(false);
                    }
                }
                else
                {
                    oppIcon.SetActive(false);
                }
            }


            string sOppName = null;
            // Names longer than six characters keep their first six and gain an ellipsis, so
            // "Alexander" becomes "Alexan..."; null or shorter names pass through unchanged.
            if (hDataManager.getInstance.sOppName != null && hDataManager.getInstance.sOppName.Length > 6)
            {
                for (int i = 0; i < 6; i++)
                {
                    sOppName += hDataManager.getInstance.sOppName[i];
                }
                sOppName += "...";
            }
            else
            {
                sOppName = hDataManager.getInstance.sOppName;
            }
            oppName.gameObject.SetActive(true);
            oppName.GetComponent<Text>().text = sOppName;
            // Hidden once an opponent is shown, so the match can no longer be cancelled from here.
            cancelBt.SetActive(false);

            if (hDataManager.getInstance.bIsAI)
            {
                StartCoroutine("AIStartGame");
            }
        }
    }
    IEnumerator AIStartGame()
    {
        yield return new WaitForSeconds(1f);
        // Sends "502|no", since MSG_MULTISTART follows MSG_MATCHING = 501.
        hNetworkMessage.getInstance.NativeMultiMsg(((int)MSG_KIND.MSG_MULTISTART).ToString() + "|no");

    }
    public IEnumerator CreateCoin()
    {
        // Scales with the last frame time: at 60 fps (deltaTime about 1/60) this waits about 0.05
        // s, at 30 fps about 0.1 s.
        yield return new WaitForSeconds(0.05f * Time.deltaTime * 60);

        coinCount = coinCount + 1;

        // Activates the first inactive pooled coin as a player coin; the break limits this side to
        // one coin per round.
        for (int i = 0; i < coinImg.Length; i++)
        {
            if (!coinImg[i].activeSelf)
            {
                coinImg[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(coinBasicPosition.x + Random.Range(-80f, 80f), coinBasicPosition.y + Random.Range(-80f, 80f));
                coinImg[i].GetComponent<CoinTurnning>().enabled = true;
                coinImg[i].GetComponent<CoinTurnning>().purposeImg = this.purposeImg;
                coinImg[i].GetComponent<CoinTurnning>().IsMyCoin = true;
                coinImg[i].GetComponent<CoinTurnning>().bIsMove = true;
                coinImg[i].GetComponent<CoinTurnning>().setInit();
                coinImg[i].SetActive(true);
                break;
            }

            // Reached only when the last pooled coin is already active too; the new coin is not
            // added to coinImg, so later rounds never reuse it. With an empty pool the loop body
            // never runs and no coin appears.
            if (i == coinImg.Length - 1)
            {
                GameObject newObj = Instantiate(Resources.Load<GameObject>("Prefabs/coinImg"));
                newObj.transform.parent = transform;
                newObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(coinBasicPosition.x + Random.Range(-80f, 80f), coinBasicPosition.y + Random.Range(-80f, 80f));
                newObj.GetComponent<CoinTurnning>().purposeImg = this.purposeImg;
                newObj.GetComponent<CoinTurnning>().setInit();
                newObj.GetComponent<CoinTurnning>().enabled = true;
                newObj.GetComponent<CoinTurnning>().IsMyCoin = true;
                newObj.GetComponent<CoinTurnning>().bIsMove = true;
            }
        }

        // Same search for the opponent's coin; the coin just activated above is now active and so
        // skipped.
        for (int i = 0; i < coinImg.Length; i++) 
        {
            if (!coinImg[i].activeSelf)
            {
                coinImg[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(coinBasicPosition2.x + Random.Range(-80f, 80f), coinBasicPosition2.y + Random.Range(-80f, 80f));
                coinImg[i].GetComponent<CoinTurnning>().purposeImg = this.purposeImg;
                coinImg[i].GetComponent<CoinTurnning>().enabled = true;
                coinImg[i].GetComponent<CoinTurnning>().IsMyCoin = false;
                coinImg[i].GetComponent<CoinTurnning>().bIsMove = true;
                coinImg[i].GetComponent<CoinTurnning>().setInit();
                coinImg[i].SetActive(true);
                break;
            }

            if (i == coinImg.Length - 1)
            {
                GameObject newObj = Instantiate(Resources.Load<GameObject>("Prefabs/coinImg"));
                newObj.transform.parent = transform;
                newObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(coinBasicPosition2.x + Random.Range(-80f, 80f), coinBasicPosition2.y + Random.Range(-80f, 80f));
                newObj.GetComponent<CoinTurnning>().purposeImg = this.purposeImg;
                newObj.GetComponent<CoinTurnning>().setInit();
                newObj.GetComponent<CoinTurnning>().enabled = true;
                newObj.GetComponent<CoinTurnning>().IsMyCoin = false;
                newObj.GetComponent<CoinTurnning>().bIsMove = true;
            }
        }

        // coinCount starts at 0 and rises by one per round, so the rounds with counts 1 to 20
        // restart and the 21st round, after 42 coins in all, switches scene.
        if (coinCount <= 20)
        {
            StartCoroutine("CreateCoin");
        }
        else
        {
            StartCoroutine("ChangeScene");
        }
    }

    /// <summary>
    /// Starts the coin rounds; coinCount is not reset here.
    /// </summary>
    public void StartMultiPlay()
    {
        StartCoroutine("CreateCoin");
    }
    IEnumerator ChangeScene()
    {
        // Waits about one second at 60 fps, since deltaTime times 60 is roughly 1.
        yield return new WaitForSeconds(Time.deltaTime * 60);
        // Loads the multiplayer scene by its enum value used as a build index.
        SceneManager.LoadScene((int)SCENENUM.Scene_Multi);
    }
}
