/*
 * Runs a ten-minute repeating free-gift countdown and a timed event banner, reading and writing
 * shared state on the hDataManager singleton. Start chooses between the countdown frame and the
 * receive button from bIsGiftTime, and sets the event flags once from the stored end time. Each
 * frame, Update measures the seconds since the saved receipt time and either shows the receive
 * button or writes the remaining mm:ss; it also counts the event down and hides its widgets when
 * the event ends. The OK handler may request a full-screen ad, then after 0.4 seconds grants 1000
 * coins, stores a new receipt time and saves, which restarts the countdown.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;

public class GiftAndEventTimer : MonoBehaviour
{
	public GameObject _giftTime;
	public int saveCurrentTime_min;
	public int saveCurrentTime_sec;

	public GameObject _giftRecvBt;
	public GameObject _giftTimeFrame;
	public GameObject _GiftRewardPanel;
	public GameObject _GiftOpenAnim;
	public GameObject _GiftRewardPopup;
	public GameObject _GiftPopupOkBt;

	public GameObject _EventTimerBox;
	public GameObject _EventDoubleImg;

	void Start ()
	{
		saveCurrentTime_min = DateTime.Now.Minute;
		saveCurrentTime_sec = DateTime.Now.Second;

		if(hDataManager.getInstance.bIsGiftTime)
		{
			_giftTimeFrame.SetActive(false);
			_giftRecvBt.SetActive(true);
		}
		else 
		{
			_giftTimeFrame.SetActive(true);
			_giftRecvBt.SetActive(false);
		}

		CheckEventTime();
	}
	// Update is called once per frame
	void Update ()
	{
		if(!hDataManager.getInstance.bIsGiftTime)
		{
			// Seconds from the start of the month to the last receipt, built from the saved day,
			// hour, minute and second: a receipt on day 5 at 10:02:30 gives (5*24+10)*3600 + 2*60
			// + 30 = 468150.
			int beforeGiftTime = ((hDataManager.getInstance.iGiftRecv_Day*24 + hDataManager.getInstance.iGiftRecv_hour)*3600) +
				(hDataManager.getInstance.iGiftRecv_min*60) + hDataManager.getInstance.iGiftRecv_sec;

			// Uses the same day-of-month scale as the saved time. After the month turns, the days of
			// the month of the receipt are added, so the gap stays right across the boundary.
			int currentTime = ((DateTime.Now.Day*24) + DateTime.Now.Hour)*3600 + (DateTime.Now.Minute*60) + DateTime.Now.Second;
			if(DateTime.Now.Month != hDataManager.getInstance.iGiftRecv_Month)
				currentTime += DateTime.DaysInMonth(hDataManager.getInstance.iGiftRecv_Year, hDataManager.getInstance.iGiftRecv_Month)*24*3600;
			
			// 600 seconds must pass between receipts; once they have, the timer is set to 10:00
			// and the receive button replaces the countdown frame.
			if((currentTime - beforeGiftTime)>= (10*60))
			{
				hDataManager.getInstance.iGiftTime_min = 10;
				hDataManager.getInstance.iGiftTime_sec = 0;
				hDataManager.getInstance.bIsGiftTime = true;
				_giftTimeFrame.SetActive(false);
				_giftRecvBt.SetActive(true);
			}
			else
			{
				// The remaining time is split into zero-padded minutes and seconds: 125 seconds
				// elapsed leaves 475, shown as 07:55.
				hDataManager.getInstance.iGiftTime_min = (600 - (currentTime - beforeGiftTime)) / 60;
				hDataManager.getInstance.iGiftTime_sec = (600 - (currentTime - beforeGiftTime)) % 60;
				_giftTime.GetComponent<Text>().text = string.Format("{0:D2}", hDataManager.getInstance.iGiftTime_min) + ":" 
					+ string.Format("{0:D2}", hDataManager.getInstance.iGiftTime_sec);	
			}
		}

		if(hDataManager.getInstance.bIsEventTime)
		{
			DateTime EventEnd = new DateTime(hDataManager.getInstance.iEventEnd_Year, hDataManager.getInstance.iEventEnd_Month, hDataManager.getInstance.iEventEnd_Day,
			                                     hDataManager.getInstance.iEventEnd_hour, hDataManager.getInstance.iEventEnd_min, hDataManager.getInstance.iEventEnd_sec);
			TimeSpan diffTime = EventEnd - DateTime.Now;

			// Only the Minutes and Seconds parts of the span are shown, unpadded, so 4 min 7 s
			// reads 4:7.
			_EventTimerBox.GetComponentInChildren<Text>().text = diffTime.Minutes.ToString() + ":" + diffTime.Seconds.ToString();

			// Clearing the flag stops this branch from running again until CheckEventTime sets it
			// on a later Start.
			if(diffTime.TotalSeconds <= 0)
			{
				hDataManager.getInstance.bIsEventTime = false;
				_EventTimerBox.SetActive(false);
				_EventDoubleImg.SetActive(false);
			}
		}
	}

	public void GiftRecvBt()
	{
		_GiftOpenAnim.SetActive(true);
		_GiftRewardPopup.SetActive(false);
		_GiftRewardPanel.SetActive(true);

		if(hDataManager.getInstance.bIsSound)
		{
			_giftRecvBt.GetComponent<AudioSource>().Play();
		}
	}

	public void GiftPopupOk()
	{
		// Disabled during the 0.4 second wait so that a second tap cannot start another coroutine
		// and grant the coins twice; the coroutine enables it again.
		_GiftPopupOkBt.GetComponent<Button>().enabled = false;

		// The full-screen ad request is sent only once iReviewCount has reached 50; the reward
		// follows either way.
		if (hDataManager.getInstance.iReviewCount >= 50)
		{
			hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SHOWFULLAD, 0);
		}
		
		StartCoroutine("GiftOkBtShowFullAD");
	}

	IEnumerator GiftOkBtShowFullAD()
	{
		yield return new WaitForSeconds(0.4f);
		
		_GiftRewardPanel.SetActive(false);
		_GiftRewardPopup.SetActive(false);
		_GiftOpenAnim.SetActive(true);
		
		_GiftPopupOkBt.GetComponent<Button>().enabled = true;

		// Clearing the flag and saving a new receipt time makes Update resume the ten-minute
		// countdown from now.
		hDataManager.getInstance.bIsGiftTime = false;
		hDataManager.getInstance.SaveGiftRecvTime();
		hDataManager.getInstance.iCoin += 1000;

		hDataManager.getInstance.SaveData();
		
		_giftTimeFrame.SetActive(true);
		_giftRecvBt.SetActive(false);
	}

	void CheckEventTime()
	{
		DateTime end = new DateTime(hDataManager.getInstance.iEventEnd_Year, hDataManager.getInstance.iEventEnd_Month, hDataManager.getInstance.iEventEnd_Day,
		                                 hDataManager.getInstance.iEventEnd_hour, hDataManager.getInstance.iEventEnd_min, hDataManager.getInstance.iEventEnd_sec);
		
		// The event is active only while the current time is strictly before the stored end time.
		if(DateTime.Compare(DateTime.Now, end) < 0)
		{
			hDataManager.getInstance.bIsEventTime = true;
			_EventDoubleImg.SetActive(true);
			_EventTimerBox.SetActive(true);
		}
		else
		{
			hDataManager.getInstance.bIsEventTime = false;
			_EventTimerBox.SetActive(false);
			_EventDoubleImg.SetActive(false);
		}
	}
}
