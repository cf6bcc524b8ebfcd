/*
 * Tests the multiplayer flow with the `Play` harness, the shared `hDataManager` fields and calls
 * straight on scene objects. `Menu` reaches scene 3, and `Match` goes on through the stake check,
 * the waiting room and the 502 start message into scene 5, with coins set to exactly the stage's
 * stake. Opponent events are sent as `hNetworkMessage` commands, and the checks read labels,
 * sprites and scene objects through the small lookup helpers. The later tests call `MultiManager`
 * and `ResultPanel_m` methods directly, to check every stage, event state and bonus level.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>Multiplayer (scenes 3 and 5): jobs P1-P5 through the host, then the rules they rest on.</summary>
	public class MultiplayerTests
	{
		/// <summary>
		/// The stake for stage kind `k` is at index `k − 1`; a win pays twice the stake.
		/// </summary>
		static readonly int[] Stake = { 500, 1000, 5000, 50000, 500000, 5000000 };
		static hDataManager Data { get { return hDataManager.getInstance; } }
		static readonly System.Globalization.CultureInfo Invariant = System.Globalization.CultureInfo.InvariantCulture;

		/// <summary>A fresh player, arranged as given, agrees to the terms and reaches the main menu.</summary>
		static Play Menu(Action<hDataManager> arrange = null)
		{
			// `arrange` runs on the terms screen; the check confirms that the menu scene loaded.
			Play play = Play.Menu(arrange);
			Assert.Equal(3, Engine.LoadedScene);
			return play;
		}

		/// <summary>A double event running for ten more minutes.</summary>
		static void DoubleEvent(hDataManager d)
		{
			DateTime end = DateTime.Now.AddMinutes(10);
			(d.iEventEnd_Year, d.iEventEnd_Month, d.iEventEnd_Day, d.iEventEnd_hour, d.iEventEnd_min, d.iEventEnd_sec) = (end.Year, end.Month, end.Day, end.Hour, end.Minute, end.Second);
		}

		/// <summary>Picks stage <paramref name="kind"/>, opens the waiting room as the device does, and starts the match with 502.</summary>
		static Play Match(int kind, string start = "no", Action<hDataManager> arrange = null)
		{
			// Coins equal exactly the stake, so taking it leaves 0 unless `arrange` changes the
			// balance.
			Play play = Menu(d => { d.iCoin = Stake[kind - 1]; arrange?.Invoke(d); });
			// `start` is placed after `502|`; the tests pass "yes" or "no", and the 2.2 s wait
			// covers the load into scene 5.
			play.Do($"click StageSelectManager Multi_{kind}_Stage", "send StageSelectManager WaitingRoomShow x",
				"send hNetworkMessage NativeMultiMsg 502|" + start, "wait 2.2");
			Assert.Equal(5, Engine.LoadedScene);
			return play;
		}

		static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
		static string Sprite(string name) { return GameObject.Find(name).GetComponent<Image>().sprite.name; }
		static bool Shown(string name) { return GameObject.Find(name) != null; }
		static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
		static GoalInCheck Goal { get { return Find<GoalInCheck>(); } }
		/// <summary>
		/// Only balls that are active count, so the list gives the balls in play and their names.
		/// </summary>
		static string[] Balls() { return Engine.Objects.Where(g => g.tag == "Ball" && g.activeInHierarchy).Select(g => g.name).ToArray(); }

		/// <summary>Runs the intro, the clock and the time-out to the result panel.</summary>
		static void ToResult(Play play) { play.Do("wait 49"); Assert.True(Shown("ResultPanel_m")); }

		[Fact]
		public void P1_AStakeIsCheckedThenTheWaitingRoomOpensWithItsRewardAndCancelCloses()
		{
			Play play = Menu(d => d.iRimSizeUP = 2);
			Assert.Contains("device: GetCSMessage 126|0|0", play.Do("click StageSelectManager Multi_2_Stage"));
			// Choosing stage 2 sets the stage kind, a 45-second clock and a rim speed of 0.5
			// before any waiting room opens.
			Assert.Equal((2, 45f, 0.5f), (Data.iStageKind, Data.fLeftTime, Data.fRimSpeed));
			string printed = play.Do("send StageSelectManager WaitingRoomShow x");
			Assert.Contains("device: GetCSMessage 504|2|0", printed);
			// Stage 2's stake is 1000, so the win shown is 2000.
			Assert.Equal("2,000", Text("MultiWaitingRewardText"));
			Assert.True(Shown("SearchImg"));
			Assert.Contains("device: GetCSMessage 503|0|0", play.Do("click StageSelectManager MultiCancelBt"));
			Assert.False(Shown("MultiWaitingPanel"));

			// From the fifth match on: 109 with the win rate and the ball level.
			Data.iMultiTotalCount = 5; Data.iMultiPlayWinCount = 2; Data.iBallNumUP = 1;
			// From the fifth match, 109 carries the win rate, 2 wins of 5 = 40, and the ball
			// level, 1.
			Assert.Contains("device: GetCSMessage 109|40|1", play.Do("click StageSelectManager Multi_1_Stage"));

			// A stake the player cannot pay: the go-to-shop panel, no message, nothing changes.
			printed = play.Do("click StageSelectManager Multi_3_Stage");
			Assert.DoesNotContain("GetCSMessage", printed);
			Assert.True(Shown("GoShopPopup"));
			// The refused stage 3 leaves the stage kind from the stage 1 pick.
			Assert.Equal(1, Data.iStageKind);
		}

		[Fact]
		public void P2_AfterEightSecondsAnAIOpponentAppearsTheStakeIsTakenCoinsFlyAndTheMatchLoads()
		{
			Play play = Menu();
			play.Do("click StageSelectManager Multi_1_Stage", "send StageSelectManager MultiAIModeStart", "wait 7.9");
			// The AI opponent appears between 7.9 s and 8.1 s into the wait.
			Assert.False(Shown("OppName"));
			play.Do("wait 0.2");
			Assert.True(Data.bIsAI);
			// Names longer than six characters are cut to six and followed by "...".
			Assert.Equal(Data.sOppName.Length > 6 ? Data.sOppName.Substring(0, 6) + "..." : Data.sOppName, Text("OppName"));
			Assert.Matches("^(us|gb|au|ca|none)$", Sprite("OppNation"));
			Assert.StartsWith("multi_matching_profile", Sprite("OppIcon"));
			Assert.False(Shown("SearchImg"));
			Assert.False(Shown("MultiCancelBt"));
			Assert.InRange(Data.iOppMultiWinRate, 30, 45);

			play.Do("wait 1");
			// About a second after the opponent appears, the 500 stake comes out of the starting
			// 1000.
			Assert.Equal(500, Data.iCoin);
			play.Do("wait 0.5");
			Assert.Contains("Coin [gold-ani_", play.Screen());
			Assert.Equal(3, Engine.LoadedScene);
			play.Do("wait 2.5");
			Assert.Equal(5, Engine.LoadedScene);
			play.Relaunch();
			// The taken stake is stored: a relaunch still shows 500.
			Assert.Equal(500, Data.iCoin);
		}

		[Fact]
		public void P3_TheDeviceMatchesAnOnlineOpponentAndReportsItsScoreAndItsExit()
		{
			Play play = Menu();
			// A picture for the opponent icon is placed in the data folder before the device's
			// messages arrive.
			File.Copy(Path.Combine(Engine.ResourcesFolder, "UI/etc/middle/us.png"), Path.Combine(play.Data, "oppIcon.png"));
			play.Do("click StageSelectManager Multi_1_Stage", "send StageSelectManager WaitingRoomShow x", "click StageSelectManager MultiCancelBt",
				"send StageSelectManager WaitingRoomShow x", "send hNetworkMessage NativeMultiMsg 501|x");
			Assert.True(Shown("MultiCancelBt"));
			// The upgrade message's fields go to the ball, rim and bonus levels and then the win
			// rate; an unlisted nation such as "kr" shows as "none".
			play.Do("send hNetworkMessage OppName Bob", "send hNetworkMessage NativeOppUpgrade 1|2|3|55", "send hNetworkMessage OppNation 0|kr");
			Assert.False(Shown("MultiCancelBt"));
			Assert.Equal("Bob", Text("OppName"));
			Assert.Equal("none", Sprite("OppNation"));
			Assert.Equal(1, GameObject.Find("OppIcon").GetComponent<Image>().sprite.texture.width);
			Assert.True(Data.bMultiIsFirst);
			Assert.Equal((1, 2, 3, 55), (Data.iOppBallUp, Data.iOppRimUp, Data.iOppBonusUp, Data.iOppMultiWinRate));

			play.Do("send hNetworkMessage NativeMultiMsg 502|yes");
			Assert.Equal(500, Data.iCoin);
			Assert.False(Data.bIsAI);
			play.Do("wait 2.2", "wait 3");
			Assert.Equal("Bob", Text("OppName"));
			Assert.Equal("55%", Text("OppWinRate"));
			// The opponent's points add up: 2 + 3 = 5, shown with three digits.
			play.Do("send EnemyScoreView_m NativeAddScore 2", "send EnemyScoreView_m NativeAddScore 3", "wait 5");
			Assert.Equal("005", Text("EnemyScoreView_m"));

			// The opponent leaves: the AI takes over its side.
			play.Do("send hNetworkMessage NativeOppExit x", "wait 15");
			Assert.True(Data.bIsAI && Find<MultiManager>()._isOppExit);
			Assert.True(Data.iEnemyScore > 5);

			// Matching fails: an AI opponent is made up instead.
			play = Menu();
			play.Do("click StageSelectManager Multi_1_Stage", "send StageSelectManager WaitingRoomShow x", "send hNetworkMessage NativeMatchingFail x");
			Assert.True(Data.bIsAI);
			Assert.StartsWith("multi_matching_profile", Sprite("OppIcon"));
			play.Do("wait 3.3");
			Assert.Equal(5, Engine.LoadedScene);
		}

		[Fact]
		public void P4_TheStakesArenaIntroAndClockThenScoringRimsAndTheTimeOut()
		{
			// Stage 3 takes 5000; rim level 2, an opponent rim level of 3 and ball level 3 set the
			// textures, the scale and the ball count checked below.
			Play play = Match(3, "yes", d => { d.iRimSizeUP = 2; d.iOppRimUp = 3; d.iBallNumUP = 3; });
			Assert.Contains("Stage_3(Clone)", play.Screen());
			Assert.Equal("t3", GameObject.Find("CameraRig").GetComponent<AudioSource>().clip.name);
			Assert.Equal("ring2", GameObject.Find("Rim").GetComponent<Renderer>().material.mainTexture.name);
			Assert.Equal(1.044f, GameObject.Find("Rim").transform.localScale.x, 3);
			Assert.Equal("ring3", GameObject.Find("OppRim").GetComponent<Renderer>().material.mainTexture.name);
			Assert.Equal(7, Balls().Length);
			play.Do("wait 1");
			Assert.Equal("45", Text("TimeView"));
			Assert.True(Shown("OppStage"));
			// The opponent's stage view leaves and the clock starts within 3.5 s of the load; by
			// then at most about two seconds have passed on the clock.
			play.Do("wait 2.5");
			Assert.False(Shown("OppStage"));
			Assert.True(Data.bTimeCountStart);
			Assert.InRange(Data.fLeftTime, 43, 45);

			// A clean throw scores 3 on my board and tells the device.
			Match m = Regex.Match(play.Screen(), @"Ball_4 @ (\d+),(\d+)");
			// Reads the ball's screen position from the `@ x,y` text that `Screen` prints.
			int x = int.Parse(m.Groups[1].Value), y = int.Parse(m.Groups[2].Value);
			// A drag ending 300 pixels from where it began throws the ball fast enough to pass the
			// speed check.
			play.Do($"touch began {x} {y}", $"touch moved {x} {y + 50}", $"touch moved {x} {y + 100}", $"touch ended {x} {y + 300}");
			Assert.True(GameObject.Find("Ball_4").GetComponent<Rigidbody>().velocity.magnitude > 10);
			Assert.Contains("device: GetCSMessage 505|3|0", play.Do("goal Ball_4"));
			Assert.Equal("003", Text("ScoreView"));
			Assert.Equal("scoreboard_3point", Sprite("CenterPointImg"));

			// My rim moves once I reach 30.
			Vector3 rim = GameObject.Find("Rim").transform.position;
			play.Do("wait 1");
			Assert.Equal(rim, GameObject.Find("Rim").transform.position);
			// Setting the score to 30 directly is enough for the rim to start moving.
			Goal.Score = 30;
			play.Do("wait 1");
			Assert.NotEqual(rim.x, GameObject.Find("Rim").transform.position.x);

			// The format string puts the "wait " text in front of the number, and the invariant
			// culture makes the decimal mark a dot; the extra 0.2 s reaches the time-out.
			play.Do((Data.fLeftTime + 0.2f).ToString("wait 0.00", Invariant));
			Assert.True(Shown("TimeOutImg"));
			Assert.False(Shown("ResultPanel_m"));
			play.Do("wait 1");
			Assert.True(Shown("ResultPanel_m"));
			Assert.False(Shown("TimeOutImg"));
			// The result panel replaces the time-out image and the game clock stops.
			Assert.Equal(0f, Time.timeScale);
		}

		[Fact]
		public void P5_TheResultCountsThePaysAndARematchTakesTheNewStake()
		{
			// A win against an online opponent: counted, both sides shown, pays twice the stake plus the bonus.
			Play play = Match(1, "yes", d => { d.iBonusCoinUP = 2; d.sMyName = "Me"; d.sOppName = "Bob"; d.iOppMultiWinRate = 55; });
			play.Do("wait 4", "goal " + Balls()[0], "send EnemyScoreView_m NativeAddScore 1");
			ToResult(play);
			Assert.Equal((1, 1), (Data.iMultiTotalCount, Data.iMultiPlayWinCount));
			Assert.Equal(("Me", "2", "100%", "result_multi_win"), (Text("ResultMyName"), Text("ResultMyScore"), Text("ResultMyWinRate"), Sprite("ResultMyScoreWin")));
			Assert.Equal(("Bob", "1", "55%"), (Text("ResultOppName"), Text("ResultOppScore"), Text("ResultOppWinRate")));
			// Win = 2 × 500 = 1000; bonus level 2 pays 7 % of that, which is +70.
			Assert.Equal(("1,000", "+70"), (Text("GetCoinText"), Text("GetBonusText")));
			Assert.True(Shown("RetryBt"));
			Assert.False(Shown("FindBt"));
			play.Do("click MultiManager ResultExitBt", "wait 0.1");
			Assert.Equal(3, Engine.LoadedScene);
			// The stake was taken at the start, so leaving pays 0 + 1000 + 70 = 1070.
			Assert.Equal(1070, Data.iCoin);

			// A loss; the opponent asks for a rematch first, my retry accepts it: the stake is taken and the match replays.
			play = Match(1, "yes", d => d.iCoin = 1000);
			play.Do("wait 4", "send EnemyScoreView_m NativeAddScore 2");
			ToResult(play);
			Assert.Equal(("0", "+0"), (Text("GetCoinText"), Text("GetBonusText")));
			play.Do("send hNetworkMessage RecvMultiRematch x");
			Assert.True(Data.bRecvReMatch);
			string printed = play.Do("click MultiManager ResultRetryBt", "wait 0.1");
			Assert.Contains("device: GetCSMessage 508|0|0", printed);
			Assert.Equal(5, Engine.LoadedScene);
			// The accepted rematch takes a second 500, and the match restarts with the enemy score
			// reset.
			Assert.Equal(0, Data.iCoin);
			Assert.Equal(0, Data.iEnemyScore);

			// Lost again without the coins for another stake: search only, and retry does nothing.
			play.Do("wait 4", "send EnemyScoreView_m NativeAddScore 2");
			// With 0 coins the loss prints 506, and only the search button is offered.
			printed = play.Do("wait 48");
			Assert.Contains("device: GetCSMessage 506|0|0", printed);
			Assert.True(Shown("FindBt"));
			Assert.False(Shown("RetryBt"));
			Assert.DoesNotContain("508", play.Do("click MultiManager ResultRetryBt"));
			Assert.Equal(5, Engine.LoadedScene);

			// Search again: back to the menu, which retries the stake (too few coins: the shop).
			play.Do("click MultiManager ResultFindBt", "wait 0.1");
			Assert.Equal(3, Engine.LoadedScene);
			Assert.True(Shown("GoShopPopup"));
			// On the menu, the stake retry finds too few coins, opens the shop and clears the
			// restart flag.
			Assert.False(Data.bMultiReStart);
		}

		[Fact]
		public void StakesAreTheSameWhereverTakenChecked_AndRefunded()
		{
			for (int kind = 1; kind <= 6; kind++)
			{
				int stake = Stake[kind - 1];
				// Odd stage kinds run in an event, so both states are covered.
				bool eventTime = kind % 2 == 1;
				Play play = Menu(d => { d.iCoin = stake - 1; if (eventTime) DoubleEvent(d); });
				play.Do($"click StageSelectManager Multi_{kind}_Stage");
				Assert.True(Shown("GoShopPopup"));
				Data.iCoin = stake;
				play.Do("click StageSelectManager GoShopNoBt", $"click StageSelectManager Multi_{kind}_Stage", "send StageSelectManager WaitingRoomShow x");
				// The waiting room shows the win, doubled in an event.
				Assert.Equal(eventTime, Data.bIsEventTime);
				// The waiting room shows twice the stake, or four times in an event, with
				// invariant thousands separators.
				Assert.Equal(((eventTime ? 4 : 2) * stake).ToString("N0", Invariant), Text("MultiWaitingRewardText"));
				play.Do("send hNetworkMessage NativeMultiMsg 502|no");
				Assert.Equal(0, Data.iCoin);
				play.Do("wait 2.2");
				MultiManager m = Find<MultiManager>();
				Data.iCoin = 0;
				// Equal scores are a draw, and `GetBettingMoney` then returns exactly the stake.
				Data.iEnemyScore = Goal.Score;
				m.GetBettingMoney();
				Assert.Equal(stake, Data.iCoin);

				// A received rematch accepted later, and one I asked for first, both take the stake.
				Data.iEnemyScore = Goal.Score + 1;
				Data.iCoin = stake;
				Data.bRecvReMatch = true;
				m.ResultRetryBt();
				Assert.Equal(0, Data.iCoin);
				Data.bSendReMatch = true;
				Data.iCoin = stake;
				play.Do("send hNetworkMessage RecvMultiRematch x");
				Assert.Equal(0, Data.iCoin);
			}
		}

		[Fact]
		public void AWinPaysTwiceTheStakeAndTheBonusLevelDoubledInAnEventAsTheResultShows()
		{
			// Bonus percent by bonus level, indexed 0–5.
			int[] percent = { 0, 5, 7, 10, 13, 15 };
			Play play = Match(1);
			MultiManager m = Find<MultiManager>();
			GameObject panel = m.ResultPanel_m;
			panel.SetActive(true);
			ResultPanel_m result = panel.GetComponent<ResultPanel_m>();
			Goal.Score = 1;
			Data.iEnemyScore = 0;
			for (int kind = 1; kind <= 6; kind++)
				foreach (bool eventTime in new[] { false, true })
					for (int level = 0; level <= 5; level++)
					{
						Data.iStageKind = kind; Data.bIsEventTime = eventTime; Data.iBonusCoinUP = level;
						int win = 2 * Stake[kind - 1] * (eventTime ? 2 : 1);
						// Stage 6 pays, and shows, stage 5's bonus amounts.
						int bonus = (kind == 6 ? win / 10 : win) * percent[level] / 100;
						Data.iCoin = 0;
						// All three result paths pay the same amount for the same settings.
						m.GetBettingMoney();
						Assert.Equal(win + bonus, Data.iCoin);
						Data.iCoin = 0;
						m.ResultExitBt();
						Assert.Equal(win + bonus, Data.iCoin);
						Data.iCoin = 0;
						m.ResultFindBt();
						Assert.Equal(win + bonus, Data.iCoin);
						// Calls the panel's private label refresh so that the labels match the
						// current settings.
						Engine.Invoke(result, "SettingOppInfo", null);
						Assert.Equal(win.ToString("N0", Invariant), Text("GetCoinText"));
						Assert.Equal("+" + bonus, Text("GetBonusText"));
					}
		}

		[Fact]
		public void AnAIOpponentIsMadeUpWithUpgradesOnlyFromStageThree()
		{
			Play play = Menu();
			play.Do("click StageSelectManager Multi_1_Stage", "send StageSelectManager WaitingRoomShow x");
			hNetworkMessage net = hNetworkMessage.getInstance;
			for (int kind = 1; kind <= 6; kind++)
				for (int i = 0; i < 100; i++)
				{
					Data.iStageKind = kind;
					// Each failed match makes a new AI opponent; 100 rounds per stage check the
					// ranges across many random draws.
					net.NativeMatchingFail("x");
					Assert.True(Data.bIsAI);
					Assert.InRange(Data.iOppMultiWinRate, 30, 45);
					Assert.Contains(Data.sOppNation, new[] { "us", "gb", "au", "ca", "none" });
					Assert.False(string.IsNullOrEmpty(Data.sOppName));
					if (kind < 3) Assert.Equal((0, 0, 0), (Data.iOppBallUp, Data.iOppRimUp, Data.iOppBonusUp));
					else
					{
						Assert.InRange(Data.iOppBallUp, 0, 3);
						Assert.InRange(Data.iOppRimUp, 0, 3);
						Assert.InRange(Data.iOppBonusUp, 0, 5);
						// From stage 3, at least one upgrade level is above zero.
						Assert.True(Data.iOppBallUp + Data.iOppRimUp + Data.iOppBonusUp > 0);
					}
				}
		}

		[Fact]
		public void ARematchIsOfferedOnlyAgainstAPresentPlayerAndWithTheCoinsForALoss()
		{
			Play play = Match(2, "yes");
			play.Do("wait 4", "send EnemyScoreView_m NativeAddScore 2");
			// Stage 2's stake is 1000, so 999 cannot cover a second loss.
			Data.iCoin = 999;
			ToResult(play);
			Assert.True(Shown("FindBt") && !Shown("RetryBt"));
			Assert.DoesNotContain("508", play.Do("click MultiManager ResultRetryBt"));

			Data.iCoin = 1000;
			ResultPanel_m result = Find<ResultPanel_m>();
			result.SetRetryFindBt();
			Assert.True(Shown("RetryBt") && !Shown("FindBt"));
			// Once 1000 coins are held, retry sends 508 and stays in the match scene; no coins are
			// taken until the rematch is accepted.
			Assert.Contains("508", play.Do("click MultiManager ResultRetryBt"));
			Assert.True(Data.bSendReMatch);
			Assert.Equal(5, Engine.LoadedScene);
			Assert.Equal(1000, Data.iCoin);

			// The opponent leaves instead of answering: search only.
			play.Do("send hNetworkMessage NativeOppExit x");
			Assert.True(Shown("FindBt") && !Shown("RetryBt"));
			Assert.False(Data.bSendReMatch);

			// Against an AI: search only, whatever the result and the coins.
			play = Match(1, "no", d => d.iMultiTotalCount = 10);
			// Even a large balance brings no retry against the AI.
			Data.iCoin = 1000000;
			ToResult(play);
			Assert.True(Shown("FindBt") && !Shown("RetryBt"));
		}
	}
}
