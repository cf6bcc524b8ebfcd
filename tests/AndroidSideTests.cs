/*
 * Drives the game from scene 0 through the Play host. Device messages arrive with `send` and
 * button presses with `click`, and each test then checks what the host printed, the live
 * components or hDataManager's fields. Several tests end with Relaunch to check what survives a
 * restart. Cloud saves are watched through AndroidJavaObject.Calls, where each device call is
 * logged as text. LastCloudRecord reads the newest record from that log, and Record builds records
 * in the same field order to send back. Png writes a small image header so the icon loader reads a
 * known size.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The Android side's jobs A1-A3, each driven from scene 0 with `send`, then the rules they rest on.</summary>
	public class AndroidSideTests
	{
		static hDataManager D { get { return hDataManager.getInstance; } }

		/// <summary>A fresh start: the device's messages on the terms screen, then the player agrees and reaches the menu.</summary>
		static Play Menu(params string[] onTerms)
		{
			// The arrange step runs before the menu opens, and only iRecentDay is touched by it.
			return Play.Menu(d => d.iRecentDay = DateTime.Now.Day, onTerms);
		}

		static string Click(Play play, string method, string arg = null)
		{
			// Returns what the host printed for the click and the 0.1 s wait, so callers can
			// search it for device calls. Click(play, "ShopOpen", "2") sends "click
			// StageSelectManager ShopOpen 2".
			return play.Do("click StageSelectManager " + method + (arg == null ? "" : " " + arg), "wait 0.1");
		}

		/// <summary>The fields of the last cloud record the device received.</summary>
		static string[] LastCloudRecord()
		{
			// Last throws when no call matches, so a test expecting no cloud save searches the
			// printed text or Calls instead.
			string call = AndroidJavaObject.Calls.Last(c => c.StartsWith("mySavedGameSave "));
			// Fields come back as strings. Index 32 is the save count that the load guard
			// compares.
			return call.Substring("mySavedGameSave ".Length).Split('|');
		}

		static string Record(int diamond, int coin, int openStage, int stageThreeBest, int saveCount)
		{
			// Uses the zero-based order that CloudRecordFieldOrderAndSaveCountGuard checks: 0
			// diamonds, 1 coins, 4 open stage, 7 stage-three best, 32 save count. The other 28
			// fields are fixed, so records differ only by the arguments.
			int[] f = { diamond, coin, 0, 0, openStage, 0, 0, stageThreeBest, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 2024, 3000, 1, 1, 0, 0, 0, 2000, 1, 1, 1, 1, 1, 0, saveCount };
			return string.Join("|", f);
		}

		static byte[] Png(int width, int height)
		{
			byte[] png = new byte[33];
			new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52 }.CopyTo(png, 0);
			// BitConverter gives host byte order, so reversing yields big-endian on a
			// little-endian host. Width 7 becomes 00 00 00 07 at offset 16, and height goes at
			// offset 20, the places the PNG format reads the image size from.
			BitConverter.GetBytes(width).Reverse().ToArray().CopyTo(png, 16);
			// The two bytes set next are the bit depth and colour type. Everything after them
			// stays zero.
			BitConverter.GetBytes(height).Reverse().ToArray().CopyTo(png, 20);
			(png[24], png[25]) = (8, 6);
			return png;
		}

		[Fact]
		public void A1_CloudSaveWhileSignedIn()
		{
			var play = Menu();
			// Before sign-in, the EveryDayOkBt click causes no cloud save.
			Assert.DoesNotContain("mySavedGameSave", Click(play, "EveryDayOkBt"));
			// Result 1 marks the player signed in. The screen then shows the sign-out image on the
			// Google slide.
			play.Do("send hNetworkMessage GoogleSignResult 1");
			Assert.Contains("SignOutImg", play.Do("click StageSelectManager GoogleSlideAppear", "wait 0.5", "screen"));
			// A fresh player's record starts with 100 diamonds and 1500 coins.
			D.SaveData();
			string[] record = LastCloudRecord();
			Assert.Equal(33, record.Length);
			Assert.Equal(("100", "1500"), (record[0], record[1]));
			// This is the local save count that incoming records are judged against.
			int count = int.Parse(record[32]);

			// A record one count behind is ignored: nothing is saved back and coins stay at 1500.
			string printed = play.Do("send hDataManager NativeLoadData " + Record(7, 9000, 3, 40, count - 1));
			Assert.DoesNotContain("mySavedGameSave", printed);
			Assert.Equal(1500, D.iCoin);

			// A record five counts ahead is accepted. The output of the load and the sign-in
			// together shows that same record sent back, count included. The menu redraws coins,
			// the stage 3 button and its best score.
			printed = play.Do("send hDataManager NativeLoadData " + Record(7, 9000, 3, 40, count + 5), "send hNetworkMessage GoogleSignResult 1", "screen");
			Assert.Contains("device: mySavedGameSave " + Record(7, 9000, 3, 40, count + 5), printed);
			Assert.Contains("CoinText \"9,000\"", printed);
			Assert.Contains("Stage3Bt [box_challenge_bt_socore]", printed);
			Assert.Contains("BestScore \"40\"", printed);
			Assert.True(UnityEngine.Object.FindObjectOfType<Stage_three_highScore>().GetComponent<Button>().enabled);

			// After a relaunch the loaded values are still there, the sign-in flag starts false,
			// and a UUID message sends no cloud record.
			play = play.Relaunch();
			play.Do("wait 0.1");
			Assert.Equal((7, 9000, 3, 40), (D.iDiamond, D.iCoin, D.iOpenStage, D.iStageThreeMaxScore));
			Assert.False(D.bIsGoogleSign);
			Assert.DoesNotContain("mySavedGameSave", play.Do("send hNetworkMessage RecvUUIDfromIOS a-b-c-d-e"));
		}

		[Fact]
		public void A2_NationAndLanguageFollowInMenuAndDialogs()
		{
			// The combined message is nation|language. Sent on the terms screen, it is in place
			// before the menu is built.
			var play = Menu("send hNetworkMessage NativeNationAndLanguage kr|1");
			Assert.Equal(("kr", 1), (D.sNation, D.iLanguageCode));
			Assert.Contains("Title [bg_title_kr]", play.Screen());
			Click(play, "MultiWindowSwapBt");
			Assert.Contains("MyFlag [none]", play.Screen());
			Click(play, "ChallengeWindowSwapBt");

			// The two separate messages change nation and language after the menu already exists.
			play.Do("send hNetworkMessage GetNationFromIOS gb", "send hNetworkMessage GetLanguageFromIOS 2");
			Assert.Equal(("gb", 2), (D.sNation, D.iLanguageCode));
			// The quit popup picks up language 2 at once, while the title keeps the kr sprite it
			// already had.
			play.Do("key escape", "wait 0.1");
			string screen = play.Screen();
			Assert.Contains("QuitText \"ゲームを終了しますか？\"", screen);
			Assert.Contains("Title [bg_title_kr]", screen);
			Click(play, "QuitPopupNo");
			// Shop tab 2 also uses the new language.
			Click(play, "ShopOpen", "2");
			Assert.Contains("BallUpText \"ボール数増加\"", play.Screen());

			play = play.Relaunch();
			// After a relaunch, nation us with language 0 shows no title and the us flag.
			play.Do("wait 0.1", "send hNetworkMessage NativeNationAndLanguage us|0");
			Click(play, "MultiWindowSwapBt");
			screen = play.Screen();
			Assert.DoesNotContain("Title", screen);
			Assert.Contains("MyFlag [us]", screen);
		}

		[Fact]
		public void A3_PlayerNameIconAndUUID()
		{
			var play = Menu();
			play.Do("send hNetworkMessage PlayerName Mike");
			Assert.Equal("Mike", D.sMyName);
			// SendFilePath answers by asking the device for the icon save path and passing the
			// data folder. The icon is then read from myIconTxt.png in that folder.
			Assert.Contains("device: getMyIconSavePath " + play.Data, play.Do("send hNetworkMessage SendFilePath x"));
			File.WriteAllBytes(Path.Combine(play.Data, "myIconTxt.png"), Png(7, 5));
			// Loading sets bMyIconLoad, and the multi window's icon texture carries the header's 7
			// x 5 size.
			play.Do("send hNetworkMessage MyIcon x");
			Assert.True(D.bMyIconLoad);
			Click(play, "MultiWindowSwapBt");
			Sprite icon = UnityEngine.Object.FindObjectOfType<MyIcon>().GetComponent<Image>().sprite;
			Assert.Equal((7, 5), (icon.texture.width, icon.texture.height));

			// The short UUID is the last group after the final hyphen, 555566667777 here.
			play.Do("send hNetworkMessage RecvUUIDfromIOS 11111111-2222-3333-4444-555566667777");
			Click(play, "OptionSlideAppear");
			Assert.Contains("RewardCode \"555566667777\"", play.Do("wait 0.5", "screen"));
			// Message 116 carries the short UUID in its middle field.
			Assert.Contains("device: GetCSMessage 116|555566667777|99", Click(play, "RewardButton"));
			play = play.Relaunch();
			play.Do("wait 0.1");
			Assert.Equal(("11111111-2222-3333-4444-555566667777", "555566667777"), (D.uuid, D.shortUUID));
		}

		[Fact]
		public void MyIconHiddenWithoutFileAndKeptOnBadData()
		{
			var play = Menu();
			Click(play, "MultiWindowSwapBt");
			// With no icon file, the MyIcon object is absent from the screen.
			Assert.DoesNotContain("MyIcon", play.Screen());

			play = Menu();
			// A file that is not an image still shows MyIcon, but its sprite stays null.
			File.WriteAllText(Path.Combine(play.Data, "myIconTxt.png"), "not a png");
			Click(play, "MultiWindowSwapBt");
			Assert.Contains("MyIcon", play.Screen());
			Assert.Null(UnityEngine.Object.FindObjectOfType<MyIcon>().GetComponent<Image>().sprite);
		}

		[Fact]
		public void CloudRecordFieldOrderAndSaveCountGuard()
		{
			// The player is signed in from the terms screen so that SaveData logs a record.
			var play = Menu("send hNetworkMessage GoogleSignResult 1");
			(D.iDiamond, D.iCoin, D.iBonusCoinUP, D.iBallNumUP, D.iOpenStage) = (1, 2, 3, 4, 5);
			(D.iStageOneMaxScore, D.iStageTwoMaxScore, D.iStageThreeMaxScore, D.iStageFourMaxScore, D.iStageFiveMaxScore, D.iStageSixMaxScore) = (6, 7, 8, 9, 10, 11);
			(D.iToTalCleanShot, D.iMultiPlayWinCount, D.iMultiTotalCount, D.iMaxCoin) = (12, 13, 14, 15);
			(D.iEveryDay, D.iRecentDay, D.iRecentMonth, D.iRecentYear) = (16, 17, 18, 19);
			(D.iGiftRecv_Year, D.iGiftRecv_Month, D.iGiftRecv_Day, D.iGiftRecv_hour, D.iGiftRecv_min, D.iGiftRecv_sec) = (20, 21, 22, 23, 24, 25);
			(D.iEventEnd_Year, D.iEventEnd_Month, D.iEventEnd_Day, D.iEventEnd_hour, D.iEventEnd_min, D.iEventEnd_sec) = (26, 27, 28, 29, 30, 31);
			D.iRimSizeUP = 32;
			// Before this call, each field was set to its one-based position, so any swap in the
			// record order fails the check below.
			D.SaveData();
			string[] record = LastCloudRecord();
			int count = int.Parse(record[32]);
			// Indices 0-31 must read 1-32 in order, and index 32 is the save count.
			Assert.Equal(Enumerable.Range(1, 32).Select(i => i.ToString()), record.Take(32));

			// Each returned field is its index plus 100, so index 24 gives 124 and index 31 gives
			// 131.
			string[] back = Enumerable.Range(0, 33).Select(i => (i + 100).ToString()).ToArray();
			// One behind the local count, so nothing changes.
			back[32] = (count - 1).ToString();
			play.Do("send hDataManager NativeLoadData " + string.Join("|", back));
			Assert.Equal((1, 32), (D.iDiamond, D.iRimSizeUP));

			// An equal count is enough for the record to load.
			back[32] = count.ToString();
			play.Do("send hDataManager NativeLoadData " + string.Join("|", back));
			Assert.Equal((100, 124, 131), (D.iDiamond, D.iGiftRecv_sec, D.iRimSizeUP));
			// The six event-end fields, indices 25-30, keep their local values 26-31 rather than
			// 125-130. The record sent back carries them between the first 25 loaded fields and
			// the last two.
			Assert.Equal((26, 31), (D.iEventEnd_Year, D.iEventEnd_sec));
			Assert.Equal(back.Take(25).Concat(new[] { "26", "27", "28", "29", "30", "31" }).Concat(back.Skip(31)), LastCloudRecord());

			// Result -1 signs out. Calls is cleared so only this SaveData is searched.
			play.Do("send hNetworkMessage GoogleSignResult -1");
			AndroidJavaObject.Calls.Clear();
			D.SaveData();
			Assert.DoesNotContain(AndroidJavaObject.Calls, c => c.StartsWith("mySavedGameSave"));
		}

		/// <summary>
		/// Returns the script of the first character found in one of five ranges: kana, Hangul
		/// syllables, Cyrillic, Thai or Devanagari. CJK ideographs are looked for only afterwards,
		/// so Japanese text with kanji and kana gives Kana. Text with none of these gives Latin.
		/// </summary>
		static string Letters(string s)
		{
			foreach (char c in s)
			{
				if (c >= 0x3040 && c <= 0x30FF) return "Kana";
				if (c >= 0xAC00 && c <= 0xD7A3) return "Hangul";
				if (c >= 0x0400 && c <= 0x04FF) return "Cyrillic";
				if (c >= 0x0E00 && c <= 0x0E7F) return "Thai";
				if (c >= 0x0900 && c <= 0x097F) return "Devanagari";
			}
			return s.Any(c => c >= 0x4E00 && c <= 0x9FFF) ? "Han" : "Latin";
		}

		[Fact]
		public void LanguageTableZeroToFifteen()
		{
			// expected[i] is the script for language code i.
			string[] expected = { "Latin", "Hangul", "Kana", "Han", "Latin", "Cyrillic", "Latin", "Latin", "Latin", "Han", "Latin", "Thai", "Latin", "Latin", "Devanagari", "Latin" };
			// UpgradeText needs three target objects, so it is built separately below.
			Type[] labels = { typeof(QuitText), typeof(LackGoldText), typeof(ReviewText), typeof(DiaLackText), typeof(ExitText), typeof(RetryText), typeof(UpgradeText) };
			var play = Menu();
			var seen = labels.ToDictionary(t => t, t => new System.Collections.Generic.List<string>());
			// Codes -1 and 16 lie one step outside the table. Their texts, at list indices 0 and
			// 17, must stay unchanged.
			for (int code = -1; code <= 16; code++)
			{
				D.iLanguageCode = code;
				foreach (Type t in labels)
				{
					var go = new GameObject(t.Name, typeof(RectTransform));
					Text text = go.AddComponent<Text>();
					// This marker value lets an untouched label be told apart from a translated
					// one.
					text.text = "as set";
					if (t == typeof(UpgradeText))
					{
						UpgradeText up = go.AddComponent<UpgradeText>();
						// All three targets are the object itself, so its single Text is what gets
						// read.
						up._ballUpText = up._sizeUpText = up._bonusText = go;
					}
					else go.AddComponent(t);
					// The wait lets the host run the new component before its label is read.
					play.Do("wait 0.02");
					seen[t].Add(text.text);
				}
				var title = new GameObject("Title", typeof(RectTransform));
				title.AddComponent<Image>();
				title.AddComponent<titleNameChange>();
				// This is read with no wait, so the title must choose its sprite or hide itself
				// while being added. Every code except 1 and 2, including -1 and 16, hides it.
				string titleSprite = title.activeSelf ? title.GetComponent<Image>().sprite.name : "hidden";
				Assert.Equal(code == 1 ? "bg_title_kr" : code == 2 ? "bg_title_jp" : "hidden", titleSprite);
			}
			foreach (Type t in labels)
			{
				var texts = seen[t];
				Assert.Equal(("as set", "as set"), (texts[0], texts[17]));
				Assert.Equal(expected, texts.Skip(1).Take(16).Select(Letters));
				// Sixteen distinct strings mean each language has its own text, Latin-script ones
				// included.
				Assert.Equal(16, texts.Skip(1).Take(16).Distinct().Count());
			}
		}
	}
}
