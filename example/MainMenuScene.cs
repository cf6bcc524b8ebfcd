using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>Scene 3: the main menu, its tabs, shop, popups and side slides.</summary>
		static partial void MainMenu()
		{
			GameObject canvas = Obj("Canvas");
			GameObject managerObj = Obj("StageSelectManager", canvas);
			Script<AudioSource>(managerObj);
			StageSelectManager m = Script<StageSelectManager>(managerObj);
			m.buttonSound = Resources.Load<AudioClip>("Audio/1");
			// These two clips and the BGM clip are built in code with only a name. No sound is
			// loaded from Resources for them.
			m.UpgradeSound = new AudioClip { name = "UpgradeSound" };
			m.unLockFail = new AudioClip { name = "unLockFail" };
			m._Bgm = Obj("MainBgm", canvas);
			Script<AudioSource>(m._Bgm).clip = new AudioClip { name = "MainBgm" };

			Script<CoinText>(Txt("CoinText", canvas).gameObject);
			Script<DiaText>(Txt("DiaText", canvas).gameObject);
			Script<VersionText>(Txt("VersionText", canvas).gameObject);
			Script<titleNameChange>(Img("Title", canvas).gameObject);
			Script<ChallengeTotalScore>(Txt("ChallengeTotalScore", canvas).gameObject);
			MenuButton(Obj("SlideGoogleOpenBt", canvas));
			MenuButton(Obj("SlideOptionOpenBt", canvas));
			MenuButton(Obj("ShopOpenBt", canvas));
			IOSBtDelete ios = Script<IOSBtDelete>(Obj("IOSBtDelete", canvas));
			ios._googleSlideBt = Obj("GoogleSlideBt", canvas);
			ios._quitBt = Obj("QuitBt", canvas);
			ios._topShareBt = Obj("TopShareBt", canvas);

			// Order matters: MenuMultiTab sets m._EventDoubleImg, and MenuGift copies it. If
			// MenuGift ran first it would copy null. MenuSlides also needs ios with its top-bar
			// fields already set.
			MenuChallengeTab(canvas, m);
			MenuMultiTab(canvas, m);
			MenuShop(canvas, m);
			MenuPopups(canvas, m);
			MenuSlides(canvas, m, ios);
			MenuGift(canvas, m);
			WaitingRoom(canvas, m);
		}

		/// <summary>
		/// Returns the added Button so callers can chain, though most calls here ignore it.
		/// </summary>
		static Button MenuButton(GameObject go) { return Script<Button>(go); }

		/// <summary>A plain sprite for a field the editor filled with no Resources path.</summary>
		static Sprite MenuSprite(string name) { return new Sprite { name = name }; }

		static void MenuChallengeTab(GameObject canvas, StageSelectManager m)
		{
			m.challengeTap = Obj("ChallengeTab", canvas);
			buttomImgChange buttons = Script<buttomImgChange>(Obj("StageButtons", m.challengeTap));
			// Seven slots so the index equals the stage number 1 to 6. Slot 0 stays null.
			GameObject[] stage = new GameObject[7];
			for (int i = 1; i <= 6; i++)
			{
				// Child order is fixed: BestScore at 0, StageNumText at 1, and OpenPrice at 2 only
				// for stages 2 to 6. MenuStageButton binds by these indexes, so reordering these
				// lines rebinds fields. Only stage 2 gets the unlock sprite and a true flag on its
				// OpenPrice.
				stage[i] = Img("Stage" + i + "Bt", buttons.gameObject, i == 2 ? "UI/0_main/box_challenge_bt_unlock" : null).gameObject;
				MenuButton(stage[i]);
				Txt("BestScore", stage[i], "", i == 1);
				Obj("StageNumText", stage[i], i == 1);
				if (i > 1) Txt("OpenPrice", stage[i], "unlock", i == 2);
			}
			// Stage 1's component takes "BestScore" and the others take "bestScore". Set binds by
			// that exact name, so the casing must match each type.
			buttons.stageOneButton = MenuStageButton<Stage_one_highScore>(stage[1], "BestScore");
			buttons.stageTwoButton = MenuStageButton<Stage_two_highScore>(stage[2], "bestScore");
			buttons.stageThreeButton = MenuStageButton<Stage_three_highScore>(stage[3], "bestScore");
			buttons.stageFourButton = MenuStageButton<Stage_four_highScore>(stage[4], "bestScore");
			buttons.stageFiveButton = MenuStageButton<Stage_five_highScore>(stage[5], "bestScore");
			buttons.stageSixButton = MenuStageButton<Stage_six_highScore>(stage[6], "bestScore");
			MenuButton(Obj("MultiWindowSwapBt", m.challengeTap));
		}

		/// <summary>
		/// Binds children by index, not by name. Stage 1 has only two children, so its openPrice is
		/// never set.
		/// </summary>
		static T MenuStageButton<T>(GameObject bt, string bestField) where T : MonoBehaviour
		{
			T s = Script<T>(bt);
			Set(s, bestField, bt.transform.GetChild(0).gameObject);
			Set(s, "StageNumText", bt.transform.GetChild(1).gameObject);
			// Reached only for stages 2 to 6, the buttons that get an OpenPrice text.
			if (bt.transform.childCount > 2) Set(s, "openPrice", bt.transform.GetChild(2).gameObject);
			return s;
		}

		static void MenuMultiTab(GameObject canvas, StageSelectManager m)
		{
			m.multiPlayTap = Obj("MultiTab", canvas, false);
			GameObject profile = Obj("MyProfile", m.multiPlayTap);
			Script<MyIcon>(Img("MyIcon", profile).gameObject).myName = Txt("MyName", profile).gameObject;
			Script<myNationFlag>(Img("MyFlag", profile).gameObject);
			Script<MainWinRate>(Txt("MainWinRate", profile).gameObject);
			Script<smallBallUpIcon>(Img("SmallBallUpIcon", profile).gameObject);
			Script<smallSizeUpIcon>(Img("SmallSizeUpIcon", profile).gameObject);
			Script<smallBonusUpIcon>(Img("SmallBonusUpIcon", profile).gameObject);
			for (int i = 1; i <= 6; i++) MenuButton(Obj("Multi" + i + "StageBt", m.multiPlayTap));
			MenuButton(Obj("ChallengeWindowSwapBt", m.multiPlayTap));
			m._EventTimeImgs = Obj("EventTimeImgs", m.multiPlayTap, false);
			m._EventDoubleImg = Obj("EventDoubleImgs", m.multiPlayTap, false);
			m._doubleImg = Img("DoubleImg", m._EventDoubleImg).gameObject;
			// Index i holds DoubleText(i+1). Each one starts with alpha 0, fully transparent.
			m._doubleText = new GameObject[6];
			for (int i = 0; i < 6; i++)
			{
				Image t = Img("DoubleText" + (i + 1), m._EventDoubleImg);
				t.color = new Color(1, 1, 1, 0);
				m._doubleText[i] = t.gameObject;
			}
		}

		static void MenuShop(GameObject canvas, StageSelectManager m)
		{
			m._shopBlackPanel = Obj("ShopPanel", canvas, false);
			m.DiaTapbt = Img("DiaTapBt", m._shopBlackPanel).gameObject;
			m.CoinTapbt = Img("CoinTapBt", m._shopBlackPanel).gameObject;
			m.UpTapbt = Img("UpTapBt", m._shopBlackPanel).gameObject;
			// The three shop tab buttons. Each tab also gets a pair of named sprites, Img1 and
			// Img2.
			foreach (GameObject bt in new[] { m.DiaTapbt, m.CoinTapbt, m.UpTapbt }) MenuButton(bt);
			MenuButton(Obj("ShopCloseBt", m._shopBlackPanel));
			(m.DiaTapImg1, m.DiaTapImg2) = (MenuSprite("DiaTapImg1"), MenuSprite("DiaTapImg2"));
			(m.CoinTapImg1, m.CoinTapImg2) = (MenuSprite("CoinTapImg1"), MenuSprite("CoinTapImg2"));
			(m.UpTapImg1, m.UpTapImg2) = (MenuSprite("UpTapImg1"), MenuSprite("UpTapImg2"));

			m._shopDiaTap = Obj("ShopDiaTap", m._shopBlackPanel);
			ShopDiaTapCost cost = Script<ShopDiaTapCost>(m._shopDiaTap);
			// Field names line up with the buttons: Buy1Cost sits under BuyDia1Bt and so on to 6.
			// Each text starts as "-" and is named after the field it fills.
			string[] costFields = { "Buy1Cost", "Buy2Cost", "Buy3Cost", "Buy4Cost", "Buy5Cost", "Buy6Cost" };
			for (int i = 0; i < 6; i++)
			{
				GameObject bt = Obj("BuyDia" + (i + 1) + "Bt", m._shopDiaTap);
				MenuButton(bt);
				Set(cost, costFields[i], Txt(costFields[i], bt, "-").gameObject);
			}
			// The Button is added before RewardADBt_Main on the same object.
			m.rewardAdBt = Img("RewardADBt_Main", m._shopDiaTap).gameObject;
			MenuButton(m.rewardAdBt);
			Script<RewardADBt_Main>(m.rewardAdBt);

			m._shopCoinTap = Obj("ShopCoinTap", m._shopBlackPanel, false);
			for (int i = 1; i <= 6; i++) MenuButton(Obj("BuyCoin" + i + "Bt", m._shopCoinTap));

			m._shopUpgradeTap = Obj("ShopUpgradeTap", m._shopBlackPanel, false);
			Script<BallsLvIcon>(Img("BallsLvIcon", m._shopUpgradeTap).gameObject);
			Script<SizeUpLvIcon>(Img("SizeUpLvIcon", m._shopUpgradeTap).gameObject);
			Script<BonusLvIcon>(Img("BonusLvIcon", m._shopUpgradeTap).gameObject);
			m.BallsPrice = Img("BallsPrice", m._shopUpgradeTap).gameObject;
			m.SizeupPrice = Img("SizeupPrice", m._shopUpgradeTap).gameObject;
			m.BonusPrice = Img("BonusPrice", m._shopUpgradeTap).gameObject;
			// The three upgrade price images are also buttons. The named price sprites that follow
			// go up to price10000 and then priceMax.
			foreach (GameObject bt in new[] { m.BallsPrice, m.SizeupPrice, m.BonusPrice }) MenuButton(bt);
			(m.price500, m.price1000, m.price2000, m.price3000) = (MenuSprite("price500"), MenuSprite("price1000"), MenuSprite("price2000"), MenuSprite("price3000"));
			(m.price5000, m.price8000, m.price10000, m.priceMax) = (MenuSprite("price5000"), MenuSprite("price8000"), MenuSprite("price10000"), MenuSprite("priceMax"));
			UpgradeText upText = Script<UpgradeText>(Obj("UpgradeText", m._shopUpgradeTap));
			upText._ballUpText = Txt("BallUpText", upText.gameObject).gameObject;
			upText._sizeUpText = Txt("SizeUpText", upText.gameObject).gameObject;
			upText._bonusText = Txt("BonusText", upText.gameObject).gameObject;
		}

		static void MenuPopups(GameObject canvas, StageSelectManager m)
		{
			m.ChallengePopupPanel = Obj("ChallengePopupPanel", canvas, false);
			m.startPopupBg = Obj("ChallengeStartBg", m.ChallengePopupPanel, false);
			// The whole start popup background is a button.
			MenuButton(m.startPopupBg);
			ChallengeStartBg start = Script<ChallengeStartBg>(m.startPopupBg);
			start.themaImg = Img("ThemaImg", m.startPopupBg).gameObject;
			start.HighScoreText = Txt("HighScoreText", m.startPopupBg).gameObject;
			m.unLockPopupBg = Obj("ChallengeOpenBg", m.ChallengePopupPanel, false);
			ChallengeOpenBg open = Script<ChallengeOpenBg>(m.unLockPopupBg);
			open.ThemaImg = Img("ThemaImg", m.unLockPopupBg).gameObject;
			open.CostText = Txt("CostText", m.unLockPopupBg).gameObject;
			MenuButton(Obj("OpenChallengStageBt", m.unLockPopupBg));

			m._EveryDayPanel = Obj("EveryDayPopup", canvas, false);
			EveryDayPopup everyDay = Script<EveryDayPopup>(m._EveryDayPanel);
			// Seven entries, Day1GotIt to Day7GotIt at indexes 0 to 6.
			everyDay.GotIt = new GameObject[7];
			for (int i = 0; i < 7; i++) everyDay.GotIt[i] = Img("Day" + (i + 1) + "GotIt", m._EveryDayPanel).gameObject;

			m._QuitPopupPanel = Obj("QuitPopup", canvas, false);
			Script<QuitText>(Txt("QuitText", m._QuitPopupPanel).gameObject);
			m._ReviewPanel = Obj("ReviewPopup", canvas, false);
			Script<ReviewText>(Txt("ReviewText", m._ReviewPanel).gameObject);
			m._GoShopPanel = Obj("GoShopPopup", canvas, false);
			Script<LackGoldText>(Txt("LackGoldText", m._GoShopPanel).gameObject);

			m.rewardPanel = Obj("RewardGiftpanel", canvas, false);
			Script<RewardGiftpanel>(m.rewardPanel).RewardDiaText = Txt("RewardDiaText", m.rewardPanel).gameObject;
			MenuButton(Obj("RewardGiftBt", m.rewardPanel));

			m.CrossPopup = Obj("CrossPopup", canvas, false);
			Image banner = Img("CrossBanner", m.CrossPopup);
			MenuButton(banner.gameObject);
			// _imgButton takes the Image component, not its GameObject.
			Set(Script<CrossPopup>(m.CrossPopup), "_imgButton", banner);

			m.gdprPopup = Obj("GdprPopup", canvas, false);
		}

		static void MenuSlides(GameObject canvas, StageSelectManager m, IOSBtDelete ios)
		{
			m._GoogleSlidePanel = Obj("GoogleSlidePanel", canvas, false);
			GoogleSlide google = Script<GoogleSlide>(MenuSlideImg("GoogleSlide", m._GoogleSlidePanel));
			// googleObjects is the panel that holds the slide, not the slide image itself.
			// OptionSlide's googleObject below follows the same pattern.
			google.googleObjects = m._GoogleSlidePanel;
			google.SlideGoogleBt = Obj("GoogleSlideCloseBt", m._GoogleSlidePanel);
			m._SlideMultiBt = Img("SlideMultiBt", google.gameObject).gameObject;
			MenuButton(m._SlideMultiBt);
			GameObject sign = Obj("GooSignBt", google.gameObject);
			MenuButton(sign);
			GooSignBt gooSign = Script<GooSignBt>(sign);
			gooSign.gooSignInImg = Img("SignInImg", sign);
			gooSign.gooSignOutImg = Img("SignOutImg", sign);
			foreach (string name in new[] { "AchieveBt", "LeaderBoardBt" }) MenuButton(Obj(name, google.gameObject));

			m._OptionSlidePanel = Obj("OptionSlidePanel", canvas, false);
			OptionSlide option = Script<OptionSlide>(MenuSlideImg("OptionSlide", m._OptionSlidePanel));
			option.googleObject = m._OptionSlidePanel;
			option.SlideGoogleBt = Obj("OptionSlideCloseBt", m._OptionSlidePanel);
			option.SlideYoutubeBt = Obj("YoutubeBt", option.gameObject);
			option.SlideFacebookBt = Obj("FacebookBt", option.gameObject);
			option.SlideGdprBt = Obj("GdprBt", option.gameObject);
			// The option slide's share button joins the three top-bar buttons already stored on
			// ios.
			ios._slideShareBt = Obj("ShareBt", option.gameObject);
			foreach (string name in new[] { "ReviewBt", "HelpBt", "MoreGameBt", "RewardBt" }) MenuButton(Obj(name, option.gameObject));
			m._SoundOnOffImg = Img("SoundOnOffBt", option.gameObject).gameObject;
			MenuButton(m._SoundOnOffImg);
			GameObject code = Txt("RewardCode", option.gameObject).gameObject;
			// RewardText and elranex_uuid share one text object.
			Script<RewardText>(code);
			Script<elranex_uuid>(code);
		}

		/// <summary>
		/// Gives the slide image a sprite named after the object.
		/// </summary>
		static GameObject MenuSlideImg(string name, GameObject parent)
		{
			Image image = Img(name, parent);
			image.sprite = MenuSprite(name);
			return image.gameObject;
		}

		static void MenuGift(GameObject canvas, StageSelectManager m)
		{
			GiftAndEventTimer gift = Script<GiftAndEventTimer>(Obj("GiftAndEventTimer", canvas));
			gift._giftTimeFrame = Obj("GiftTimeFrame", gift.gameObject);
			gift._giftTime = Txt("GiftTime", gift._giftTimeFrame).gameObject;
			gift._giftRecvBt = Img("GiftRecvBt", gift.gameObject, null, false).gameObject;
			MenuButton(gift._giftRecvBt);
			Script<AudioSource>(gift._giftRecvBt);
			gift._EventTimerBox = Img("EventTimerBox", canvas, null, false).gameObject;
			Txt("EventTimeText", gift._EventTimerBox);
			// Must run after MenuMultiTab, otherwise this copies null.
			gift._EventDoubleImg = m._EventDoubleImg;

			// The panel and popup are each referenced by both StageSelectManager and
			// GiftAndEventTimer.
			m._GiftRecvpanel = gift._GiftRewardPanel = Obj("GiftRewardPanel", canvas, false);
			m._GiftRecvPopup = gift._GiftRewardPopup = Obj("GiftRewardPopup", gift._GiftRewardPanel, false);
			gift._GiftPopupOkBt = Obj("GiftPopupOkBt", gift._GiftRewardPopup);
			MenuButton(gift._GiftPopupOkBt);
			gift._GiftOpenAnim = Obj("GiftOpenAnim", gift._GiftRewardPanel);
			// SkeletonGraphic is added before GiftSpineAnim, so it is already on the object when
			// GiftSpineAnim is attached.
			Script<SkeletonGraphic>(gift._GiftOpenAnim);
			Script<GiftSpineAnim>(gift._GiftOpenAnim)._rewardPopup = gift._GiftRewardPopup;
		}
	}
}
