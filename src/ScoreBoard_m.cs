/*
 * Drives the multiplayer scoreboard. Start fills in both players' names, win rates, the opponent's
 * flag and the opponent's upgrade icons from hDataManager.getInstance. Later, ChangeCenterImage
 * cross-fades the centre picture to whatever sprite _CenterPointImg holds. After the first such
 * fade, Imagereturn waits 0.5 s and fades back to scoreboard_multi. Update runs the fade; the
 * bChangeImage, bImageChangeFinish and fCenterImgAlpha fields carry its state between frames.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class ScoreBoard_m : MonoBehaviour {
	
	public GameObject myName;
	public GameObject myWinRate;
	
	///////////////////////////////////////////////////////
	
	public GameObject oppNation;
	public GameObject oppBallUpIcon;
	public GameObject oppSizeUpIcon;
	public GameObject oppBonusUpIcon;
	public GameObject oppNameText;
	public GameObject oppWinRate;
	
	public AudioSource _Audio;
	
	public GameObject _CenterBasicImg;
	public GameObject _CenterPointImg; 
	
	public bool bChangeImage;
	/// <summary>
	/// Alpha of the outgoing centre image during a fade: it starts at 1 and is reset to 1 after
	/// each fade.
	/// </summary>
	private float fCenterImgAlpha;
	
	/// <summary>
	/// Set after the return fade so the next completed fade does not schedule another return;
	/// within this class it is set false only in Start.
	/// </summary>
	public bool bImageChangeFinish;
	public Sprite scoreboard_2point;
	public Sprite scoreboard_3point;
	public Sprite scoreboard_multi;
	
	public bool bIsGoal;
	
//_____________________________________________
    
    void Start () {
		bIsGoal = false;
		bImageChangeFinish = false;
		bChangeImage = false;
		fCenterImgAlpha = 1.0f;
		
		// Overwrites any AudioSource assigned to the public field with the one on this object.
		_Audio = GetComponent<AudioSource>();
		
		string pName = string.Empty;
		// Names longer than 7 characters are cut to their first 7 plus "...", so "Basketball"
		// shows as "Basketb...". Shorter names, and null, pass through unchanged.
		if(hDataManager.getInstance.sMyName != null && hDataManager.getInstance.sMyName.Length > 7) {
			for(int i=0; i<7; ++i) {
				pName += hDataManager.getInstance.sMyName[i];
			}
			pName += "...";
		}
		else {
			pName = hDataManager.getInstance.sMyName;
		}
		myName.GetComponent<Text>().text = pName;
		
		int i_myWinRate;
		
		if(hDataManager.getInstance.iMultiTotalCount > 0)
		{
		// The ratio is truncated by the int cast, so 7 wins of 9 games gives 77.78 and shows 77%.
		i_myWinRate = (int)(((float)hDataManager.getInstance.iMultiPlayWinCount / (float)hDataManager.getInstance.iMultiTotalCount)*100.0f);
		}
		else
		{
		// With no games played, 0% is shown instead of dividing by zero.
		i_myWinRate = 0;	
		}
		myWinRate.GetComponent<Text>().text =  i_myWinRate.ToString() + "%";
		
		
		
		Sprite nationSprite = Resources.Load<Sprite>("UI/etc/middle/"+hDataManager.getInstance.sOppNation);
		// A flag sprite that is missing from Resources loads as null, so the generic one is used
		// instead.
		if(nationSprite==null) {
			nationSprite = Resources.Load<Sprite>("UI/etc/middle/none");
		}
		oppNation.GetComponent<Image>().sprite = nationSprite;		
		
		// 상대 닉네임
		string oppName = string.Empty;
		if(hDataManager.getInstance.sOppName != null && hDataManager.getInstance.sOppName.Length > 7) {
			for(int i=0; i<7; ++i) {
				oppName += hDataManager.getInstance.sOppName[i];
			}
			oppName += "...";
		}
		else {
			oppName = hDataManager.getInstance.sOppName;
		}
		oppNameText.GetComponent<Text>().text = oppName;
		
		// 상대방 승률
		oppWinRate.GetComponent<Text>().text = hDataManager.getInstance.iOppMultiWinRate + "%";
		
		// The three opponent icons map ball and rim levels 0–3 and bonus levels 0–5 to sprites;
		// the top level uses the max sprite, and other values keep the icon's existing sprite.
		if(hDataManager.getInstance.iOppBallUp == 0) {
			oppBallUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_ball_lv0");
		}
		else if(hDataManager.getInstance.iOppBallUp == 1) {
			oppBallUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_ball_lv1");
		}
		else if(hDataManager.getInstance.iOppBallUp == 2) {
			oppBallUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_ball_lv2");
		}
		else if(hDataManager.getInstance.iOppBallUp == 3) {
			oppBallUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_ball_max");
		}
		
		
		if(hDataManager.getInstance.iOppRimUp == 0) {
			oppSizeUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_size_lv0");
		}
		else if(hDataManager.getInstance.iOppRimUp == 1) {
			oppSizeUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_size_lv1");
		}
		else if(hDataManager.getInstance.iOppRimUp == 2) {
			oppSizeUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_size_lv2");
		}
		else if(hDataManager.getInstance.iOppRimUp == 3) {
			oppSizeUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_size_max");
		}
		
		
		if(hDataManager.getInstance.iOppBonusUp == 0) {
			oppBonusUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_lv0");
		}
		else if(hDataManager.getInstance.iOppBonusUp == 1) {
			oppBonusUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_lv1");
		}
		else if(hDataManager.getInstance.iOppBonusUp == 2) {
			oppBonusUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_lv2");
		}
		else if(hDataManager.getInstance.iOppBonusUp == 3) {
			oppBonusUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_lv3");
		}
		else if(hDataManager.getInstance.iOppBonusUp == 4) {
			oppBonusUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_lv4");
		}
		else if(hDataManager.getInstance.iOppBonusUp == 5) {
			oppBonusUpIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_max");
		}
    }
	
	
    
    
//_____________________________________________
    
    void Update () {
		// While bChangeImage is set, the basic image fades out as the point image fades in at 4
		// alpha per second, which takes about 0.25 s.
		if(bChangeImage == true) {
			fCenterImgAlpha -= 4.0f * Time.deltaTime;
			_CenterBasicImg.GetComponent<Image>().color = new Color(1.0f ,1.0f ,1.0f ,fCenterImgAlpha);
			_CenterPointImg.GetComponent<Image>().color = new Color(1.0f ,1.0f ,1.0f ,1.0f - fCenterImgAlpha);
			
			if(fCenterImgAlpha <= 0.0f) {
				bChangeImage = false;
				
				_CenterBasicImg.GetComponent<Image>().color = new Color(1.0f ,1.0f ,1.0f ,1.0f);
				_CenterPointImg.GetComponent<Image>().color = new Color(1.0f ,1.0f ,1.0f ,0.0f);
				// Copying the point sprite onto the now fully opaque basic image, then hiding the
				// overlay, ends the fade without a visible jump.
				_CenterBasicImg.GetComponent<Image>().sprite = _CenterPointImg.GetComponent<Image>().sprite;
				_CenterPointImg.SetActive(false);
				
				fCenterImgAlpha = 1.0f;
				
				// Only the first fade after Start schedules the return; the return fade itself
				// ends with bImageChangeFinish true.
				if(bImageChangeFinish == false) {
					StartCoroutine("Imagereturn");
				} 
			}
		}
    }
	
	
    /// <summary>
    /// Started by name so StopImageReturn can cancel it during the 0.5 s wait; it clears bIsGoal,
    /// then fades the centre back to the multi sprite.
    /// </summary>
    IEnumerator Imagereturn() {
		yield return new WaitForSeconds(0.5f);
		
		bIsGoal = false;
		bImageChangeFinish = true;
		_CenterPointImg.GetComponent<Image>().sprite = scoreboard_multi;
		ChangeCenterImage();
	}
	
	
	/// <summary>
	/// Starts a fade toward the sprite already on _CenterPointImg, so that sprite must be set
	/// before calling. Alpha is not reset here: a call made mid-fade continues from the current
	/// alpha.
	/// </summary>
	public void ChangeCenterImage() {
		_CenterPointImg.SetActive(true);
		_CenterPointImg.GetComponent<Image>().color = new Color(255.0f , 255.0f , 255.0f , 0.0f);
		_CenterBasicImg.GetComponent<Image>().color = new Color(255.0f , 255.0f , 255.0f , 255.0f);
		
		bChangeImage = true;
	}
	
	
	/// <summary>
	/// Stopping the return leaves bImageChangeFinish false, so the next completed fade schedules a
	/// return again.
	/// </summary>
	public void StopImageReturn() {
		StopCoroutine("Imagereturn");
	}
}
