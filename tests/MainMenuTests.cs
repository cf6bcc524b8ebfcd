/*
 * Drives the main menu through the `Play` harness and checks the visible screen text, the printed
 * device messages and the fields of the shared `hDataManager` singleton. Most tests start with
 * `Menu`, act through `Click` or `Do` commands, and then read balances and flags straight from
 * `D`. Tests that need a restart change fields on `D` and call `Relaunch`, which saves first, so
 * the next launch reads the changed values. Two tests swap `UnityEngine.Random.Source` for
 * `Lowest`, which always returns the lower bound, so a launch's random pick is fixed; both restore
 * the old source in `finally`.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The main menu's jobs M1-M19, each driven from scene 0, then the rules they rest on.</summary>
	public class MainMenuTests
	{
		/// <summary>
		/// Every access returns the singleton, so a value written here is what the running scene
		/// reads on its next frame.
		/// </summary>
		static hDataManager D { get { return hDataManager.getInstance; } }

		/// <summary>A fresh start: agrees to the terms and reaches the menu; arrange runs on the terms screen.</summary>
		static Play Menu(Action<hDataManager> arrange = null)
		{
			// Sets today's day before `arrange` runs, so the daily popup stays shut unless
			// `arrange` overrides it, as M1 does with 0.
			return Play.Menu(d => { d.iRecentDay = DateTime.Now.Day; arrange?.Invoke(d); });
		}

		/// <summary>
		/// `SaveData` runs before the restart so that fields written directly on `D` are stored
		/// before the game loads again; M1's switch back to yesterday depends on this.
		/// </summary>
		static Play Relaunch(Play play)
		{
			D.SaveData();
			return play.Relaunch();
		}

		static void SetEventEnd(DateTime end)
		{
			(D.iEventEnd_Year, D.iEventEnd_Month, D.iEventEnd_Day) = (end.Year, end.Month, end.Day);
			(D.iEventEnd_hour, D.iEventEnd_min, D.iEventEnd_sec) = (end.Hour, end.Minute, end.Second);
		}

		static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

		static string Click(Play play, string method, string arg = null)
		{
			// Returns what the click printed during the extra 0.1 s wait, so callers can search it
			// for `device: GetCSMessage` lines.
			return play.Do("click StageSelectManager " + method + (arg == null ? "" : " " + arg), "wait 0.1");
		}

		[Fact]
		public void M1_DailyRewardPaysOnceADay()
		{
			// A recent day of 0 never matches today, so the day-one reward popup opens.
			var play = Menu(d => d.iRecentDay = 0);
			Assert.Contains("Day1GotIt", play.Screen());
			Click(play, "EveryDayOkBt");
			// Day one pays 500 coins on top of the starting 1000, giving 1500, and moves the cycle
			// to day 2.
			Assert.Equal((1500, 2, DateTime.Now.Day), (D.iCoin, D.iEveryDay, D.iRecentDay));
			Assert.DoesNotContain("EveryDayPopup", play.Screen());
			play = Relaunch(play);
			Assert.DoesNotContain("EveryDayPopup", play.Screen());
			// Only a change of date reopens the popup: the first relaunch on the same day keeps it
			// shut, and the second, after the stored date is set to yesterday, brings it back.
			DateTime yesterday = DateTime.Now.AddDays(-1);
			(D.iRecentDay, D.iRecentMonth, D.iRecentYear) = (yesterday.Day, yesterday.Month, yesterday.Year);
			play = Relaunch(play);
			Assert.Contains("EveryDayPopup", play.Screen());
		}

		[Fact]
		public void M2_LabelsFollowBalancesWithSeparators()
		{
			var play = Menu();
			// A fresh save starts with 1000 coins, shown with a thousands separator.
			Assert.Contains("CoinText \"1,000\"", play.Screen());
			D.iCoin = 1234567; D.iDiamond = 99;
			string screen = play.Do("wait 0.1", "screen");
			Assert.Contains("CoinText \"1,234,567\"", screen);
			Assert.Contains("DiaText \"99\"", screen);
		}

		[Fact]
		public void M3_ShopTradesDiamondsForCoins()
		{
			var play = Menu();
			// Tab 1 is the coin tab; the player has only the starting 100 diamonds.
			Click(play, "ShopOpen", "1");
			Assert.Contains("CoinTapBt [CoinTapImg2]", play.Screen());
			// Pack 1 costs 200 diamonds, more than the 100 held, so nothing is spent and the shop
			// switches to the diamond tab.
			Click(play, "BuyCoin_1");
			string screen = play.Screen();
			Assert.Contains("ShopDiaTap", screen);
			Assert.DoesNotContain("ShopCoinTap", screen);
			Assert.Equal((1000, 100), (D.iCoin, D.iDiamond));
			D.iDiamond = 1200;
			// With 1200 diamonds, pack 4 (1000 diamonds for 60000 coins) and then pack 1 (200 for
			// 10000) give 1000 + 60000 + 10000 = 71000 coins and leave 0 diamonds.
			Click(play, "ShopCoinTap");
			Click(play, "BuyCoin_4");
			Click(play, "BuyCoin_1");
			Assert.Equal((71000, 0), (D.iCoin, D.iDiamond));
			Click(play, "ShopClose");
			Assert.DoesNotContain("ShopPanel", play.Screen());
		}

		[Fact]
		public void M4_DiamondPacksGoToTheStoreAndOnlyAPaidPurchaseCounts()
		{
			var play = Menu();
			play.Do("send hNetworkMessage RecvInappList $1|$2|$3|$4|$5|$6");
			Click(play, "ShopOpen", "0");
			string screen = play.Screen();
			Assert.Contains("Buy1Cost \"$1\"", screen);
			Assert.Contains("Buy6Cost \"$6\"", screen);
			// Each pack button prints 125 followed by its zero-based index: pack 1 gives 0 and
			// pack 6 gives 5.
			Assert.Contains("device: GetCSMessage 125|0|0", Click(play, "BuyDia_1"));
			Assert.Contains("device: GetCSMessage 125|5|0", Click(play, "BuyDia_6"));
			// A purchase result sent through the command line is refused, and the balance stays at
			// 100.
			Assert.Contains("refused", play.Do("send hNetworkMessage RecvInappPurchase 5"));
			Assert.Equal(100, D.iDiamond);
			// The direct call is accepted; the rise from 100 to 2850 diamonds survives a relaunch
			// without an explicit `SaveData`.
			hNetworkMessage.getInstance.RecvInappPurchase("2");
			play.Relaunch().Do("wait 0.1");
			Assert.Equal(2850, D.iDiamond);
		}

		[Fact]
		public void M5_UpgradesTakeDiamondsUpToTheMax()
		{
			var play = Menu(d => d.iDiamond = 1500);
			Click(play, "ShopOpen", "2");
			// The first ball upgrade costs 1000 of the 1500 diamonds, reaching level 1 with a next
			// price of 2000.
			Click(play, "BuyUpBalls");
			string screen = play.Screen();
			Assert.Contains("BallsPrice [price2000]", screen);
			Assert.Contains("BallsLvIcon [shop_up_ball_lv1]", screen);
			// 500 diamonds cannot pay 2000, so the level and the balance stay the same and the
			// shop moves to the diamond tab.
			Click(play, "BuyUpBalls");
			Assert.Equal((1, 500), (D.iBallNumUP, D.iDiamond));
			Assert.Contains("ShopDiaTap", play.Screen());
			D.iDiamond = 30000;
			Click(play, "ShopUpgradeTap");
			// Three rounds buy balls for 2000 + 8000 and size for 1000 + 3000 + 10000, which is
			// 24000 in total; the third ball click is already at the maximum and spends nothing,
			// so 30000 − 24000 = 6000.
			for (int i = 0; i < 3; i++) { Click(play, "BuyUpBalls"); Click(play, "BuyUpSize"); }
			screen = play.Screen();
			Assert.Contains("BallsLvIcon [shop_up_ball_max]", screen);
			Assert.Contains("SizeupPrice [priceMax]", screen);
			Assert.Equal((3, 3, 6000), (D.iBallNumUP, D.iRimSizeUP, D.iDiamond));
		}

		[Fact]
		public void M6_StagePopupsShowThemeScoreOrCost()
		{
			var play = Menu(d => d.iStageOneMaxScore = 42);
			Click(play, "ShowStage_1_Popup");
			string screen = play.Screen();
			Assert.Contains("ThemaImg [challenge_popup_st1]", screen);
			Assert.Contains("HighScoreText \"42\"", screen);
			Click(play, "CloseChallengePopup");
			Assert.DoesNotContain("ChallengePopupPanel", play.Screen());
			// Stage 2 is still locked, so its popup shows the unlock cost instead of a score.
			Click(play, "ShowStage_2_Popup");
			screen = play.Screen();
			Assert.Contains("ChallengeOpenBg", screen);
			Assert.Contains("CostText \"5,000\"", screen);
		}

		[Fact]
		public void M7_UnlockTakesCoinsOrLeadsToTheShop()
		{
			var play = Menu(d => d.iCoin = 6000);
			Click(play, "ShowStage_2_Popup");
			// 6000 − 5000 leaves 1000 coins, and the open-stage count becomes 2.
			Assert.Contains("device: GetCSMessage 305|0|0", Click(play, "OpenChallengStage"));
			Assert.Equal((1000, 2), (D.iCoin, D.iOpenStage));
			string screen = play.Screen();
			Assert.Contains("Stage2Bt [box_challenge_bt_socore]", screen);
			Assert.Contains("Stage3Bt [box_challenge_bt_unlock]", screen);
			Assert.Contains("ChallengeStartBg", screen);
			Click(play, "ShowStage_3_Popup");
			// Stage 3 costs 10000, more than the 1000 left, so the lack-of-gold prompt opens and
			// nothing changes.
			Click(play, "OpenChallengStage");
			Assert.Contains("LackGoldText", play.Screen());
			Assert.Equal((1000, 2), (D.iCoin, D.iOpenStage));
			Click(play, "GoShopNoBt");
			Assert.DoesNotContain("GoShopPopup", play.Screen());
		}

		[Fact]
		public void M8_StageButtonsShowScoresLocksAndTotal()
		{
			// Three open stages: the total score is 10 + 20 + 30 = 60, and stage 4 shows as the
			// next one to unlock.
			var play = Menu(d => (d.iOpenStage, d.iStageOneMaxScore, d.iStageTwoMaxScore, d.iStageThreeMaxScore) = (3, 10, 20, 30));
			string screen = play.Screen();
			Assert.Contains("ChallengeTotalScore \"60\"", screen);
			Assert.Contains("Stage4Bt [box_challenge_bt_unlock]", screen);
			// Collects the `BestScore` labels in screen order; one appears for each open stage.
			string[] best = screen.Split('\n').Where(l => l.Contains("BestScore")).Select(l => l.Trim()).ToArray();
			Assert.Equal(new[] { "BestScore \"10\"", "BestScore \"20\"", "BestScore \"30\"" }, best);
			// Stage 5 is not open, so its high-score button is disabled.
			Assert.False(Find<Stage_five_highScore>().GetComponent<Button>().enabled);
		}

		[Fact]
		public void M9_FreeGiftOpensAndPaysThenCountsDown()
		{
			var play = Menu(d => d.bIsGiftTime = true);
			Assert.Contains("GiftRecvBt", play.Screen());
			// The gift button plays an opening animation first; the OK button appears only after
			// about a second.
			play.Do("click GiftAndEventTimer GiftRecvBt");
			Assert.Contains("GiftOpenAnim", play.Screen());
			play.Do("wait 1.1");
			Assert.Contains("GiftPopupOkBt", play.Screen());
			play.Do("click GiftAndEventTimer GiftPopupOk", "wait 0.5");
			string screen = play.Screen();
			// The gift pays 1000 coins (1000 + 1000 = 2000), and the ten-minute countdown
			// restarts; it may already have ticked once.
			Assert.Equal((2000, false), (D.iCoin, D.bIsGiftTime));
			Assert.Matches("GiftTime \"(10:00|09:59)\"", screen);
			Assert.DoesNotContain("GiftRewardPanel", screen);
		}

		[Fact]
		public void M10_DoubleEventShowsAndEnds()
		{
			// The event end is written after `Menu`, so the relaunch is what makes the running
			// event visible.
			var play = Menu(d => d.iReviewCount = 60);
			SetEventEnd(DateTime.Now.AddMinutes(10));
			play = Relaunch(play);
			string screen = play.Do("click StageSelectManager MultiWindowSwapBt", "screen");
			Assert.Contains("EventTimerBox", screen);
			// With ten minutes left and a relaunch in between, the timer reads between 9:50 and
			// 9:59.
			Assert.Matches("EventTimeText \"9:5\\d\"", screen);
			Assert.Contains("EventDoubleImgs", screen);
			Click(play, "Multi_1_Stage");
			play.Do("send StageSelectManager WaitingRoomShow 1");
			// The stage 1 stake is 500; a win pays twice that, and the event doubles it again to
			// 2000.
			Assert.Contains("MultiWaitingRewardText \"2,000\"", play.Screen());
			// An end time in the past clears the event on the next update, without a relaunch.
			SetEventEnd(DateTime.Now.AddSeconds(-1));
			screen = play.Do("wait 0.1", "screen");
			Assert.DoesNotContain("EventTimerBox", screen);
			Assert.DoesNotContain("EventDoubleImgs", screen);
			Assert.False(D.bIsEventTime);

			// A launch whose pick starts an event keeps the saved sound setting and save count.
			System.Random saved = UnityEngine.Random.Source;
			UnityEngine.Random.Source = new Lowest();
			try
			{
				D.bIsSound = false;
				D.SaveData();
				// The count is taken after the explicit save, so the equality below shows that the
				// launch itself writes nothing extra.
				int saves = SaveDataTests.SavedCount(play);
				play = play.Relaunch();
				// With `Lowest` in place, the launch's pick starts a new event, shown as a
				// 30-minute timer that has just begun ticking.
				Assert.Matches("EventTimeText \"29:5\\d\"", play.Screen());
				Assert.Contains("<isSound>False</isSound>", File.ReadAllText(Path.Combine(play.Data, "BasketBallDataSave.xml")));
				Assert.Equal(saves, SaveDataTests.SavedCount(play));
			}
			finally { UnityEngine.Random.Source = saved; }
		}

		[Fact]
		public void M11_ReviewPromptAcceptedNeverReturns()
		{
			// A count of 3 on a first start lies in the first prompt window.
			var play = Menu(d => (d.iReviewCount, d.bIsFirstStart) = (3, true));
			Assert.Contains("ReviewPopup", play.Screen());
			Assert.Contains("device: GetCSMessage 106|0|0", Click(play, "ReviewPopupOk"));
			// Accepting sets the count to 200, which is outside both prompt windows.
			Assert.Equal(200, D.iReviewCount);
			Assert.DoesNotContain("ReviewPopup", play.Screen());
		}

		[Fact]
		public void M12_BackKeyClosesOrAsksToQuit()
		{
			var play = Menu();
			Click(play, "ShopOpen", "0");
			// The first escape only closes the open shop and prints no 122.
			string printed = play.Do("key escape", "wait 0.1");
			Assert.DoesNotContain("122", printed);
			Assert.DoesNotContain("ShopPanel", play.Screen());
			// With nothing left open, escape prints 122 and shows the quit prompt.
			Assert.Contains("device: GetCSMessage 122|0|0", play.Do("key escape", "wait 0.1"));
			Assert.Contains("QuitText \"Are you sure", play.Screen());
			Assert.Contains("device: GetCSMessage 123|0|0", Click(play, "QuitPopupNo"));
			Assert.DoesNotContain("QuitPopup", play.Screen());
			// Reopens the quit prompt so that `AppQuit` can be clicked and checked on the host.
			play.Do("key escape");
			Click(play, "AppQuit");
			Assert.True(play.Host.Quit);
		}

		[Fact]
		public void M13_SideMenusSendTheirMessages()
		{
			// These are the language code and YouTube flag in place while the side-menu messages
			// are recorded.
			var play = Menu(d => (d.iLanguageCode, d.bIsYoutube) = (1, false));
			Click(play, "GoogleSlideAppear");
			Assert.Contains("GooSignBt", play.Do("wait 0.5", "screen"));
			string printed = Click(play, "GoogleLogIn") + Click(play, "AchieveView") + Click(play, "LeaderBoardView");
			Click(play, "GoogleSlideDisAppear");
			Assert.DoesNotContain("GoogleSlidePanel", play.Do("wait 0.5", "screen"));
			Click(play, "OptionSlideAppear");
			Assert.Contains("YoutubeBt", play.Screen());
			foreach (string m in new[] { "YoutubeButton", "FacebookButton", "ShareButton", "ReviewButton", "HelpButton", "MoreGameCall", "GdprButton" })
				printed += Click(play, m);
			// `Substring(21)` drops the prefix "device: GetCSMessage ", which is 8 + 13 = 21
			// characters, leaving only the code and its two fields.
			string[] codes = printed.Split('\n').Where(l => l.StartsWith("device:")).Select(l => l.Substring(21)).ToArray();
			// Ten codes for ten clicks, in click order: three from the Google panel and seven from
			// the option panel.
			Assert.Equal(new[] { "104|0|0", "107|0|0", "108|0|0", "102|0|0", "101|1|0", "112|0|0", "106|0|0", "111|0|0", "123|0|0", "115|0|0" }, codes);
			Assert.Contains("GdprPopup", play.Screen());
		}

		[Fact]
		public void M14_SoundSwitchIsSavedAndSilencesButtons()
		{
			var play = Menu();
			AudioSource buttons = Find<StageSelectManager>().GetComponent<AudioSource>();
			Click(play, "OptionSlideAppear");
			Click(play, "SoundOnOff");
			Assert.Contains("SoundOnOffBt [side_bt_soundoff]", play.Screen());
			// Stops the click sound so that the check below shows that closing the panel plays
			// nothing while sound is off.
			buttons.Stop();
			Click(play, "OptionSlideDisAppear");
			Assert.False(buttons.isPlaying);
			play = Relaunch(play);
			Assert.False(D.bIsSound);
			AudioSource music = SoundManager.getInstance.GetComponent<AudioSource>();
			Assert.False(music.isPlaying);
			Click(play, "SoundOnOff");
			// Turning sound back on restarts the menu music right away, unmuted.
			Assert.True(music.isPlaying && !music.mute && music.clip.name == "MainBgm");
			Click(play, "ShopOpen", "0");
			// A click now plays the button sound again.
			Assert.True(Find<StageSelectManager>().GetComponent<AudioSource>().isPlaying);
		}

		[Fact]
		public void M15_ScoresReportedOnEnteringTheMenu()
		{
			// A bare `Play` stops on the terms screen; agreeing to both items leads into the menu,
			// which prints 301 on this first entry.
			var play = new Play();
			play.Do("wait 0.1");
			string printed = play.Do("click AgreeScene agreeUse", "click AgreeScene agreeInfo", "wait 1.2");
			Assert.Contains("device: GetCSMessage 301|1000|0", printed);
			(D.iStageOneMaxScore, D.iStageSixMaxScore, D.iToTalCleanShot, D.iMultiPlayWinCount) = (7, 100, 150, 51);
			D.SaveData();
			// `Started` holds what the relaunch printed, so the checks cover only the second entry
			// into the menu.
			printed = play.Relaunch().Started;
			Assert.DoesNotContain("301|", printed);
			// Each score set before the save must appear as its own message; entries for stages
			// and counts left at zero still appear, except `305|10|0`.
			foreach (string code in new[] { "304|7|0", "303|150|0", "302|51|0", "305|5|0", "305|7|150", "305|8|0", "305|9|0", "305|11|51" })
				Assert.Contains("device: GetCSMessage " + code, printed);
			Assert.DoesNotContain("305|10|0", printed);
		}

		[Fact]
		public void M16_MailboxRewardPaysOnce()
		{
			var play = Menu();
			// The request carries the device's short UUID.
			Assert.Contains("device: GetCSMessage 116|" + D.shortUUID + "|99", Click(play, "RewardButton"));
			// A negative result shows no reward panel.
			play.Do("send hNetworkMessage NativeRewardResult -1");
			Assert.DoesNotContain("RewardGiftpanel", play.Screen());
			play.Do("send hNetworkMessage NativeRewardResult 250");
			Assert.Contains("RewardDiaText \"250\"", play.Screen());
			Click(play, "RewardGiftBt");
			// Collecting adds the 250 to the starting 100 and clears the pending count.
			Assert.Equal((350, 0), (D.iDiamond, D.iUUIDRewardDiaNum));
			Assert.DoesNotContain("RewardGiftpanel", play.Screen());
		}

		[Fact]
		public void M17_RewardAdButton()
		{
			var play = Menu();
			play.Do("send hNetworkMessage RewardAdLoaded");
			Click(play, "ShopOpen", "0");
			Assert.Contains("device: GetCSMessage 509|0|0", play.Do("click RewardADBt_Main ShowRewardAD"));
			// A second show before any reward is refused.
			Assert.Contains("refused", play.Do("click RewardADBt_Main ShowRewardAD"));
			play.Do("send hNetworkMessage RewardAdOnRewarded");
			// The reward is kept across a relaunch: 100 + 30 = 130 diamonds.
			play.Relaunch().Do("wait 0.1");
			Assert.Equal(130, D.iDiamond);
		}

		[Fact]
		public void M18_CrossPromotionShowsEachBannerThenCloses()
		{
			var play = Menu();
			// Each line holds an image address and a package name. The middle entry has no file on
			// disk, so it is skipped in the banner order.
			File.WriteAllLines(Path.Combine(play.Data, "crosslist.txt"), new[] { "http://x/b1.png com.one", "http://x/missing.png com.gone", "http://x/b3.png com.three" });
			byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 3, 0xE8, 0, 0, 3, 0xE8 };
			// The same bytes are written for both banners that exist.
			File.WriteAllBytes(Path.Combine(play.Data, "b1.png"), png);
			File.WriteAllBytes(Path.Combine(play.Data, "b3.png"), png);
			play = Relaunch(play);
			Image banner = GameObject.Find("CrossBanner").GetComponent<Image>();
			// The banner is drawn at 720 × 720 whatever the image's own size.
			Assert.Equal((720f, 720f), (banner.rectTransform.sizeDelta.x, banner.rectTransform.sizeDelta.y));
			// Each click opens the current banner's package and moves to the next existing banner;
			// after the last one, the popup closes.
			Assert.Contains("device: GetCSMessage 103|com.one|99", play.Do("click CrossPopup OnClick"));
			Assert.Contains("CrossBanner", play.Screen());
			Assert.Contains("device: GetCSMessage 103|com.three|99", play.Do("click CrossPopup OnClick"));
			Assert.DoesNotContain("CrossPopup", play.Screen());
		}

		/// <summary>Random.Range always gives its minimum.</summary>
		class Lowest : System.Random { public override int Next(int min, int max) { return min; } }

		[Fact]
		public void M19_MultiplayerTabAndBlinkingEventImages()
		{
			System.Random saved = UnityEngine.Random.Source;
			// Swapping the source makes the launch's random pick deterministic; `finally` puts
			// back the saved source so other tests are unaffected.
			UnityEngine.Random.Source = new Lowest();
			try
			{
				// A tap count of 3 and an event ten minutes long are set on the terms screen,
				// before the menu first loads.
				var play = Menu(d => { d.iMainMenuTapCount = 3; SetEventEnd(DateTime.Now.AddMinutes(10)); });
				Assert.Contains("EventDoubleImgs", play.Screen());
				Click(play, "ChallengeWindowSwapBt");
				Assert.DoesNotContain("MultiTab", play.Screen());
				Click(play, "MultiWindowSwapBt");
				Assert.Contains("EventDoubleImgs", play.Screen());
				// The alpha of this image is read twice, 0.2 s apart: it changes while the
				// multiplayer window is shown and stays the same on the challenge window.
				Image text = GameObject.Find("DoubleText6").GetComponent<Image>();
				float before = text.color.a;
				play.Do("wait 0.2");
				Assert.NotEqual(before, text.color.a);
				Click(play, "ChallengeWindowSwapBt");
				before = text.color.a;
				play.Do("wait 0.2");
				Assert.Equal(before, text.color.a);
				Assert.Contains("ChallengeTab", play.Screen());
				// A second fresh start with a tap count of 2 shows no multiplayer tab either.
				play = Menu(d => d.iMainMenuTapCount = 2);
				Assert.DoesNotContain("MultiTab", play.Screen());
			}
			finally { UnityEngine.Random.Source = saved; }
		}

		[Fact]
		public void DailyRewardCyclesThroughSevenDays()
		{
			var play = Menu();
			// Rewards by cycle day; a 0 means that day pays nothing of that kind.
			int[] coins = { 500, 700, 0, 800, 1000, 2000, 0 };
			int[] dias = { 0, 0, 100, 0, 0, 0, 300 };
			for (int day = 1; day <= 7; day++)
			{
				(D.iEveryDay, D.iCoin, D.iDiamond) = (day, 0, 0);
				Click(play, "EveryDayOkBt");
				// `day % 7 + 1` wraps the cycle: day 7 leads back to day 1.
				Assert.Equal((coins[day - 1], dias[day - 1], day % 7 + 1), (D.iCoin, D.iDiamond, D.iEveryDay));
			}
		}

		[Fact]
		public void CoinPacksAndUpgradePrices()
		{
			var play = Menu();
			int[] packDias = { 200, 400, 800, 1000, 2000, 5000 };
			int[] packCoins = { 10000, 20000, 44000, 60000, 130000, 420000 };
			for (int i = 0; i < 6; i++)
			{
				(D.iDiamond, D.iCoin) = (packDias[i], 0);
				Click(play, "BuyCoin_" + (i + 1));
				Assert.Equal((0, packCoins[i]), (D.iDiamond, D.iCoin));
			}
			Click(play, "ShopOpen", "2");
			var prices = new (string method, int[] costs)[] {
				("BuyUpBalls", new[] { 1000, 2000, 8000 }), ("BuyUpSize", new[] { 1000, 3000, 10000 }),
				("BuyUpBonus", new[] { 500, 1000, 3000, 5000, 10000 }) };
			foreach (var (method, costs) in prices)
			{
				foreach (int cost in costs)
				{
					// One diamond short: the purchase is refused and the shop leaves the upgrade
					// tab, so the next click returns to it.
					D.iDiamond = cost - 1;
					Click(play, method);
					Assert.Equal(cost - 1, D.iDiamond);
					Click(play, "ShopUpgradeTap");
					D.iDiamond = cost;
					Click(play, method);
					Assert.Equal(0, D.iDiamond);
				}
				// At the maximum level, even 50000 diamonds buys nothing.
				D.iDiamond = 50000;
				Click(play, method);
				Assert.Equal(50000, D.iDiamond);
			}
			// The final levels equal the number of prices listed for each upgrade: 3, 3 and 5.
			Assert.Equal((3, 3, 5), (D.iBallNumUP, D.iRimSizeUP, D.iBonusCoinUP));
		}

		[Fact]
		public void UnlockCostsMatchTheirLabels()
		{
			var play = Menu();
			int[] costs = { 5000, 10000, 50000, 500000, 5000000 };
			for (int stage = 2; stage <= 6; stage++)
			{
				(D.iOpenStage, D.iCoin) = (stage - 1, costs[stage - 2] - 1);
				Click(play, "ShowStage_" + stage + "_Popup");
				Assert.Contains("CostText \"" + D.MakeCommaNum(costs[stage - 2]) + "\"", play.Screen());
				Click(play, "OpenChallengStage");
				Assert.Equal(stage - 1, D.iOpenStage);
				// Closes the go-to-shop prompt that the failed unlock opened.
				Click(play, "GoShopNoBt");
				D.iCoin++;
				Click(play, "ShowStage_" + stage + "_Popup");
				Click(play, "OpenChallengStage");
				// With exactly the cost, the unlock succeeds and spends every coin.
				Assert.Equal((stage, 0), (D.iOpenStage, D.iCoin));
				Click(play, "CloseChallengePopup");
			}
		}

		[Fact]
		public void ReviewPromptWindowsAndRefusals()
		{
			foreach (int count in new[] { 2, 3, 49, 50, 52, 53, 99, 100 })
			{
				var play = Menu(d => (d.iReviewCount, d.bIsFirstStart) = (count, true));
				bool shown = play.Screen().Contains("ReviewPopup");
				// Prompt windows are 3–49 and 53–99; counts 2, 50, 52 and 100 fall outside them.
				Assert.True(shown == (count >= 3 && count < 50 || count >= 53 && count < 100), "count " + count);
				if (!shown) continue;
				Click(play, "ReviewPopupNo");
				// Refusing in the first window moves the count to 50, past that window; refusing
				// in the second sets 200.
				Assert.Equal(count < 50 ? 50 : 200, D.iReviewCount);
			}
			// Outside a first start, no prompt shows even inside a window.
			var first = Menu(d => (d.iReviewCount, d.bIsFirstStart) = (10, false));
			Assert.DoesNotContain("ReviewPopup", first.Screen());
		}

		[Fact]
		public void GiftCountdownFromTheLastReceipt()
		{
			void Received(DateTime t) { (D.iGiftRecv_Year, D.iGiftRecv_Month, D.iGiftRecv_Day, D.iGiftRecv_hour, D.iGiftRecv_min, D.iGiftRecv_sec) = (t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second); }
			// Received 125 s ago on a ten-minute timer: 600 − 125 = 475 s, shown as 07:55, or
			// 07:54 after a tick.
			var play = Menu(d => Received(DateTime.Now.AddSeconds(-125)));
			string screen = play.Screen();
			Assert.Matches("GiftTime \"07:5[45]\"", screen);
			Assert.DoesNotContain("GiftRecvBt", screen);
			// Exactly ten minutes ago: the gift is ready, and the countdown frame is gone.
			Received(DateTime.Now.AddSeconds(-600));
			screen = play.Do("wait 0.1", "screen");
			Assert.True(D.bIsGiftTime);
			Assert.Contains("GiftRecvBt", screen);
			Assert.DoesNotContain("GiftTimeFrame", screen);

			// Received eleven minutes before this month began: ready, however the month turned.
			D.bIsGiftTime = false;
			Received(new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMinutes(-11));
			play.Do("wait 0.1");
			Assert.True(D.bIsGiftTime);
		}
	}
}
