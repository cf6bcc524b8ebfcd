/*
 * Plays the challenge scene through the host as a player would. Enter unlocks every stage, starts
 * one from the menu and confirms scene 4 is loaded; tests then drive it with touches, `goal` and
 * `hit` commands and timed waits. Ball positions are parsed from the printed screen. Scores,
 * coins, timers and rim speed are read back from GoalInCheck, hDataManager and on-screen texts.
 * PlayRound follows the usual round shape: wait for the start pad, score with untouched balls
 * worth 2 each, then wait out the clock until the result appears.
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
	/// <summary>The challenge (scene 4): jobs C1-C8 through the host, then the rules they rest on.</summary>
	public class ChallengeTests
	{
		static hDataManager Data { get { return hDataManager.getInstance; } }

		/// <summary>A fresh player agrees to the terms and starts stage <paramref name="kind"/> from the menu.</summary>
		static Play Enter(int kind = 1, Action<hDataManager> arrange = null)
		{
			Play play = Play.Menu();
			arrange?.Invoke(Data);
			// This is set after arrange runs, so an arrange step cannot lock stages.
			Data.iOpenStage = 6; // every stage unlocked
			play.Do($"click StageSelectManager ShowStage_{kind}_Popup", "click StageSelectManager SelectStartStageBt");
			play.Do("wait 0.1");
			Assert.Equal(4, Engine.LoadedScene);
			return play;
		}

		/// <summary>
		/// Only active balls are listed, so the ones the ball upgrade leaves out never appear.
		/// </summary>
		static string[] Balls() { return Engine.Objects.Where(g => g.tag == "Ball" && g.activeInHierarchy).Select(g => g.name).ToArray(); }

		/// <summary>The ball's screen position as the host prints it.</summary>
		static int[] At(Play play, string ball)
		{
			// Matches "<name> @ x,y" in the printed screen. For a missing ball the groups are
			// empty and int.Parse throws.
			Match m = Regex.Match(play.Screen(), ball + @" @ (\d+),(\d+)");
			return new[] { int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value) };
		}

		static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
		static bool Shown(string name) { return GameObject.Find(name) != null; }
		static int Score { get { return UnityEngine.Object.FindObjectOfType<GoalInCheck>().Score; } }
		static Rigidbody Body(string ball) { return GameObject.Find(ball).GetComponent<Rigidbody>(); }

		/// <summary>Catches the ball, drags it up by <paramref name="dy"/> in steps and lets go.</summary>
		static void Shoot(Play play, string ball, int dy = 300)
		{
			// With dy 300, the touch moves from +50 to +250 in five commands and ends at +300.
			int[] p = At(play, ball);
			play.Do($"touch began {p[0]} {p[1]}");
			for (int y = 50; y < dy; y += 50) play.Do($"touch moved {p[0]} {p[1] + y}");
			play.Do($"touch ended {p[0]} {p[1] + dy}");
		}

		/// <summary>Scores <paramref name="points"/> with untouched balls (2 each), then runs out the clock.</summary>
		static void PlayRound(Play play, int points)
		{
			play.Do("wait 3.1");
			// Scores points / 2 goals, so an odd count scores one less: 5 gives 4.
			for (int i = 0; i < points / 2; i++) play.Do("goal " + Balls()[0]);
			// 40 s outlasts the level-one clock, and 1.5 s more lets the time-out image give way
			// to the result.
			play.Do("wait 40", "wait 1.5");
		}

		[Fact]
		public void C1_StartShowsLevelOneWithTheStagesMapAndTheBallsTheUpgradeAllows()
		{
			Play play = Enter(3, d => { d.iBallNumUP = 1; d.iRimSizeUP = 2; });
			string screen = play.Screen();
			Assert.Contains("Stage_3(Clone)", screen);
			Assert.Contains("TimeView \"40\"", screen);
			Assert.Contains("TargetText \"30\"", screen);
			Assert.Contains("ScoreboardLvText \"1\"", screen);
			// This is the level-1 rim speed that each next level multiplies.
			Assert.Equal(0.4f, Data.fRimSpeed);
			string[] hidden = { "Ball_" + Data.iDestroyBallNum, "Ball_" + Data.iDestroyBallNum2 };
			// The balls shown number 4 plus the ball upgrade level: 5 here, 4 at level 0, 7 at
			// level 3.
			Assert.Equal(Enumerable.Range(1, 7).Select(i => "Ball_" + i).Except(hidden), Balls());
			// Ball texture and music follow the stage number, and the rim texture follows the rim
			// size level.
			Assert.Equal("ball3", GameObject.Find(Balls()[0]).GetComponent<Renderer>().material.mainTexture.name);
			Assert.Equal("t3", GameObject.Find("IngameBgm").GetComponent<AudioSource>().clip.name);
			GameObject rim = GameObject.Find("Rim");
			Assert.Equal("ring2", rim.GetComponent<Renderer>().material.mainTexture.name);
			Assert.Equal(1.044f, rim.transform.localScale.x, 3);

			Enter(1, d => d.iBallNumUP = 0);
			Assert.Equal(4, Balls().Length);
			Enter(1, d => d.iBallNumUP = 3);
			Assert.Equal(7, Balls().Length);
		}

		[Fact]
		public void C2_ATouchCatchesTheBallADragMovesItAndAnUpwardReleaseThrowsIt()
		{
			Play play = Enter();
			play.Do("wait 3.1");
			string a = Balls()[0], b = Balls()[1];
			int[] p = At(play, a);
			play.Do($"touch began {p[0]} {p[1]}", $"touch moved {p[0]} {p[1] + 100}");
			// A held ball follows the finger's y exactly.
			Assert.Equal(p[1] + 100, At(play, a)[1]);
			int[] q = At(play, b);
			play.Do($"touch began {q[0]} {q[1]}", $"touch moved {q[0]} {q[1] + 50}");
			// While one ball is held, touching another neither catches nor moves it.
			Assert.Equal(q[1], At(play, b)[1]);
			play.Do($"touch moved {p[0]} {p[1] + 200}", $"touch ended {p[0]} {p[1] + 250}");
			// Released 250 above the start after a rise, so the ball is thrown faster than 10.
			Assert.True(Body(a).velocity.magnitude > 10);

			// A short swipe only drops the ball; a thrown ball is caught again only after landing.
			play.Do($"touch began {q[0]} {q[1]}", $"touch ended {q[0]} {q[1]}");
			Assert.True(Body(b).velocity.magnitude < 0.01f);
			Assert.False(BallsManager.Instance._isCatch);
			p = At(play, a);
			play.Do($"touch began {p[0]} {p[1]}");
			Assert.False(BallsManager.Instance._isCatch);
			// Touch ended clears the failed catch. Only after the ball hits Land does a new touch
			// catch it.
			play.Do("touch ended 0 0", $"hit {a} Land", $"touch began {p[0]} {p[1]}");
			Assert.True(BallsManager.Instance._isCatch);

			// Crossing mid-screen throws at once.
			play.Do($"touch moved {p[0]} 700");
			// y 700 is past 640, half the default 1280 height, so the ball is thrown with no touch
			// end.
			Assert.False(BallsManager.Instance._isCatch);
			Assert.True(Body(a).velocity.magnitude > 10);

			// No catch while paused, also back on the pause popup from the exit confirmation.
			play.Do("click InGameButton ClickPause", $"touch began {q[0]} {q[1]}");
			Assert.False(BallsManager.Instance._isCatch);
			play.Do("click InGameButton PauseExitClick", "click InGameButton ExitNo 0", $"touch began {q[0]} {q[1]}");
			Assert.False(BallsManager.Instance._isCatch);

			// A frame's touch reaches the listeners once, however the frame's updates run.
			int reported = 0;
			InputManager.Instance.touchEvent += (type, phase, pos, id) => reported++;
			play.Do("touch ended 0 0");
			Assert.Equal(1, reported);
		}

		[Fact]
		public void CrossingMidScreenThrowsOnAScreenLowerThan1280()
		{
			(Screen.width, Screen.height) = (320, 480);
			// Screen is static, so finally restores 720 x 1280, the size the other tests assume.
			try
			{
				Play play = Enter();
				play.Do("wait 3.1");
				string a = Balls()[0];
				int[] p = At(play, a);
				// Half of 480 is 240, so moving to 250 crosses mid-screen and throws.
				play.Do($"touch began {p[0]} {p[1]}", $"touch moved {p[0]} 250");
				Assert.True(Body(a).velocity.magnitude > 10);
			}
			finally { (Screen.width, Screen.height) = (720, 1280); }
		}

		[Fact]
		public void C3_AGoalScoresTwoACleanShotThreeAndANewBestIsRecorded()
		{
			// Stage 2 with a best of 4, so two goals making 5 points set a new best.
			Play play = Enter(2, d => d.iStageTwoMaxScore = 4);
			play.Do("wait 3.1");
			Shoot(play, Balls()[0]);
			string printed = play.Do("goal " + Balls()[0]);
			// A thrown ball that scores with no contact is a clean shot: 3 points, message 505
			// with those points, and one more in iToTalCleanShot.
			Assert.Contains("device: GetCSMessage 505|3|0", printed);
			Assert.Equal(1, Data.iToTalCleanShot);
			// The score view is zero-padded to three digits.
			Assert.Equal("003", Text("ScoreView"));
			Assert.Equal("scoreboard_info_3point", GameObject.Find("CenterInfo2").GetComponent<Image>().sprite.name);
			Assert.NotEqual(0, GameObject.Find("Net").GetComponent<Animator>().GetInteger("MotionKind"));

			// Balls()[1] is untouched and scores 2, so 3 + 2 = 5 beats 4 and sets the best, the
			// new flag and the new-record sprite.
			play.Do("goal " + Balls()[1]);
			Assert.Equal(5, Score);
			Assert.Equal(5, Data.iStageTwoMaxScore);
			Assert.True(Data.bHighScoreNew);
			Assert.Equal("scoreboard_info_new", GameObject.Find("CenterInfo2").GetComponent<Image>().sprite.name);
			Assert.Equal(2, Data.iGoalCount);
		}

		[Fact]
		public void C4_TheClockStartsWhenThePadOpensBeepsInTheLastTenSecondsAndEndsTheRound()
		{
			Play play = Enter();
			// A goal before the pad opens still counts, as the saved best of 2 shows later, but
			// the clock stays at 40.
			play.Do("goal " + Balls()[0], "wait 1.5");
			Assert.Equal("40", Text("TimeView"));
			play.Do("wait 2", "wait 30");
			Assert.False(Shown("StartBlockPad"));
			// The time view is zero-padded below 10, and clip 12 plays during the last ten
			// seconds.
			Assert.Equal("09", Text("TimeView"));
			AudioSource end = GameObject.Find("InGameButton").GetComponent<AudioSource>();
			Assert.Equal("12", end.clip.name);

			play.Do("wait 9.5");
			// At time-out, clip 9 plays, the best is written to the save file and the over sprite
			// shows. A second later the fail result replaces the time-out image, since 2 falls
			// short of 30.
			Assert.Equal("9", end.clip.name);
			Assert.True(Shown("TimeOutImg"));
			Assert.Contains("<StageOneMaxScore>2</StageOneMaxScore>", File.ReadAllText(Path.Combine(play.Data, "BasketBallDataSave.xml")));
			Assert.Equal("scoreboard_info_over", GameObject.Find("CenterInfo").GetComponent<Image>().sprite.name);
			play.Do("wait 1");
			Assert.False(Shown("TimeOutImg"));
			Assert.True(Shown("FailResult"));
			Assert.False(Shown("SuccessResult"));
		}

		[Fact]
		public void C5_OnSuccessNextChallengeCarriesTheScoreToTheNextLevel()
		{
			// Stage 2 pays 3 coins a goal, and bonus level 3 adds 10%.
			Play play = Enter(2, d => d.iBonusCoinUP = 3);
			PlayRound(play, 30);
			Assert.True(Shown("SuccessResult"));
			Assert.Equal("30", Text("ResultScore"));
			// 30 points are 15 goals: 45 coins, a bonus of (int)(45 x 0.10) = 4, and the next
			// target, 65, is shown.
			Assert.Equal("45", Text("ResultCoin"));
			Assert.Equal("+ 4", Text("ResultBonusCoin"));
			Assert.Equal("30", Text("ResultMaxScoreText"));
			Assert.Equal("65", Text("NextLevelCoin"));
			Assert.True(Shown("ResultNewImage"));

			play.Do("click InGameButton NextChallenge", "wait 0.5");
			// Level 2 brings 35 s, target 65 and rim speed 0.4 x 1.03 = 0.412, and the 30 points
			// carry over.
			Assert.Equal((2, 35f, 65), (Data.iStageLevel, Data.fLeftTime, Data.iPurposeScore));
			Assert.Equal(0.412f, Data.fRimSpeed, 4);
			Assert.Equal(30, Score);
			Assert.Equal("030", Text("ScoreView"));
			Assert.Equal("65", Text("TargetText"));
		}

		[Fact]
		public void C6_AContinueCostsDiamondsAndGivesElevenSecondsTooFewOpenTheShortagePopup()
		{
			Play play = Enter();
			PlayRound(play, 4);
			// 4 points miss the 30 target, and the first continue costs 400.
			Assert.Equal("400", Text("DiaContinuePrice"));
			Assert.Equal("30", Text("NextLevelCoin"));
			play.Do("click InGameButton ResultDiaContinue");
			// A fresh 100 diamonds fall short, so the shortage popup opens and nothing is taken.
			Assert.True(Shown("DiaLackText"));
			Assert.Equal(100, Data.iDiamond);
			play.Do("click InGameButton DiaLackPopupYes");
			Assert.True(Shown("DiaBuyPopup"));
			Assert.Contains("device: GetCSMessage 125|3|0", play.Do("click InGameButton BuyDiamond 3"));
			play.Do("click InGameButton BuyPopupClose");

			Data.iDiamond = 1000;
			play.Do("click InGameButton ResultDiaContinue");
			// 1000 diamonds pay 400, leaving 600. The result hides and the clock restarts, showing
			// 10 at once.
			Assert.Equal(600, Data.iDiamond);
			Assert.False(Shown("ResultPanel"));
			Assert.Equal("10", Text("TimeView"));
			play.Do("wait 11", "wait 0.5");
			// Running out again shows the next price, 600. Nine seconds later the continue offer
			// is gone and only retry is left.
			Assert.Equal("600", Text("DiaContinuePrice"));
			play.Do("wait 9");
			Assert.False(Shown("ContinueObj"));
			Assert.True(Shown("RetryObj"));
		}

		[Fact]
		public void C7_RetryFromTheFailScreenPaysTheGoalsAndRestartsLevelOne()
		{
			// Stage 6 pays 10 a goal, so 20 points are 10 goals and the retry raises coins from
			// 1000 to 1100.
			Play play = Enter(6);
			PlayRound(play, 20);
			play.Do("wait 9");
			Assert.True(Shown("RetryObj"));
			play.Do("click InGameButton InGameResetReTry", "wait 0.5");
			Assert.Equal(1100, Data.iCoin);
			Assert.Equal((1, 40f, 30, 0), (Data.iStageLevel, Data.fLeftTime, Data.iPurposeScore, Score));
			// Retry resets to level 1 with 40 s, target 30, score 0 and the start pad shown.
			Assert.True(Shown("StartBlockPad"));

			play.Do("wait 3.1", "goal " + Balls()[0], "click InGameButton ClickPause", "click InGameButton PauseRetryClick");
			// Retry from pause first asks for confirmation. Confirming clears the goal count and
			// sets timeScale back to 1.
			Assert.True(Shown("RetryText"));
			play.Do("click InGameButton PausePopupReTry", "wait 0.5");
			Assert.Equal((1, 40f, 0, 0), (Data.iStageLevel, Data.fLeftTime, Data.iGoalCount, Score));
			Assert.Equal(1, Time.timeScale);
		}

		[Fact]
		public void C8_PauseFreezesTheRoundAndExitPaysTheGoalsAndReturnsToTheMenu()
		{
			Play play = Enter(4);
			// Two goals on stage 4 at 5 coins each, paid only on exit, give 1010.
			play.Do("wait 4", "goal " + Balls()[0], "goal " + Balls()[1]);
			string printed = play.Do("click InGameButton ClickPause", "wait 2");
			// Pausing sends 122 then 121 in that order. Dropping \r makes the check hold for
			// either line ending.
			Assert.Contains("122|0|0\ndevice: GetCSMessage 121|0|0", printed.Replace("\r", ""));
			Assert.Equal(0, Time.timeScale);
			// With timeScale 0 the clock stops, so 2 s of waiting still show 38.
			Assert.Equal("38", Text("TimeView"));
			printed = play.Do("key escape");
			// Escape on the pause panel resumes play, sending 123 then 120.
			Assert.Contains("123|0|0\ndevice: GetCSMessage 120|0|0", printed.Replace("\r", ""));
			Assert.False(Shown("PausePanel"));

			play.Do("click InGameButton SoundOnOffBt");
			Assert.False(Data.bIsSound);
			Assert.Contains("device: GetCSMessage 112|0|0", play.Do("click InGameButton ShareButton"));
			// onResumeCheck sends 122 as pausing does, and the sound icon keeps its off sprite.
			Assert.Contains("122|0|0", play.Do("send InGameButton onResumeCheck x"));
			Assert.Equal("side_bt_soundoff", GameObject.Find("SoundOnOffImg").GetComponent<Image>().sprite.name);
			play.Do("click InGameButton PauseExitClick");
			Assert.True(Shown("ExitText"));
			play.Do("key escape");
			// Escape from the exit confirmation goes back to the pause popup, and ExitNo 1 then
			// resumes play.
			Assert.True(Shown("PausePopup"));
			play.Do("click InGameButton PauseExitClick", "click InGameButton ExitNo 1");
			Assert.Equal(1, Time.timeScale);

			// A cancelled retry confirmation leaves the clock running once play resumes.
			play.Do("key escape", "click InGameButton PauseRetryClick", "click InGameButton ExitNo 0", "key escape");
			string left = Text("TimeView");
			play.Do("wait 2");
			Assert.NotEqual(left, Text("TimeView"));

			play.Do("key escape", "click InGameButton PauseExitClick", "click InGameButton ExitYes true");
			// A confirmed exit pays 2 x 5 = 10 and loads scene 3 with stage kind, goal count and
			// rim speed reset.
			Assert.Equal(1010, Data.iCoin);
			play.Do("wait 0.5");
			Assert.Equal(3, Engine.LoadedScene);
			Assert.Equal((0, 0, 0.4f), (Data.iStageKind, Data.iGoalCount, Data.fRimSpeed));
		}

		[Fact]
		public void LevelTableAndRimSpeedCap()
		{
			Play play = Enter();
			// From level 5 the time stays at 20 and the target grows by 60 a level, reaching 520
			// at level 10.
			int[] times = { 35, 30, 25, 20, 20, 20, 20 }, targets = { 65, 120, 160, 220, 280, 340, 400 };
			float speed = 0.4f;
			for (int level = 2; level <= 8; level++)
			{
				play.Do("click InGameButton NextChallenge", "wait 0.5");
				// Each level multiplies rim speed by 1.03, checked to four decimals.
				speed *= 1.03f;
				Assert.Equal((level, (float)times[level - 2], targets[level - 2]), (Data.iStageLevel, Data.fLeftTime, Data.iPurposeScore));
				Assert.Equal(speed, Data.fRimSpeed, 4);
			}
			// 0.79 x 1.03 = 0.8137 is capped at 0.8, and level 10 stays at the cap.
			Data.fRimSpeed = 0.79f;
			play.Do("click InGameButton NextChallenge", "wait 0.5");
			Assert.Equal(0.8f, Data.fRimSpeed);
			play.Do("click InGameButton NextChallenge", "wait 0.5");
			Assert.Equal((10, 20f, 520, 0.8f), (Data.iStageLevel, Data.fLeftTime, Data.iPurposeScore, Data.fRimSpeed));
		}

		[Fact]
		public void ContinuePricesRiseAndTheRimMovesFromThirtyPoints()
		{
			Play play = Enter();
			PlayRound(play, 2);
			Data.iDiamond = 5000;
			foreach (int cost in new[] { 400, 600, 800, 1000, 1000 })
			{
				// Each continue costs 200 more, up to 1000, and gives 11 s. Waiting 12 s ends each
				// one, and four-digit prices are shown with a comma.
				Assert.Equal(cost == 1000 ? "1,000" : cost.ToString(), Text("DiaContinuePrice"));
				int before = Data.iDiamond;
				play.Do("click InGameButton ResultDiaContinue");
				Assert.Equal(before - cost, Data.iDiamond);
				Assert.Equal(11f, Data.fLeftTime, 1);
				play.Do("wait 12");
			}

			Play again = Enter();
			again.Do("wait 3.1");
			Vector3 start = GameObject.Find("Rim").transform.position;
			// 14 goals make 28 points and the rim stays still. The 15th goal reaches 30, and
			// within a second the rim has moved 0.75-0.85 sideways.
			for (int i = 0; i < 14; i++) again.Do("goal " + Balls()[0]);
			again.Do("wait 1");
			Assert.Equal(start, GameObject.Find("Rim").transform.position);
			again.Do("goal " + Balls()[0], "wait 1");
			Assert.InRange(Math.Abs(GameObject.Find("Rim").transform.position.x - start.x), 0.75f, 0.85f);
		}

		[Fact]
		public void CoinsPerGoalFollowTheStageAndTheBonusLevel()
		{
			int[] rates = { 2, 3, 4, 5, 7, 10 };
			// rates[k] is the coins per goal on stage k + 1. bonus multiplies the payout and extra
			// is the shown bonus share, both indexed by bonus level.
			float[] bonus = { 1f, 1.05f, 1.07f, 1.10f, 1.13f, 1.15f }, extra = { 0f, 0.05f, 0.07f, 0.1f, 0.13f, 0.15f };
			for (int kind = 1; kind <= 6; kind++)
			{
				int level = kind - 1;
				Play play = Enter(kind, d => d.iBonusCoinUP = level);
				// 26 points are 13 goals. Stage 6 at level 5 gives 130 coins, a bonus of (int)19.5
				// = 19, and an exit payout of (int)149.5 = 149.
				PlayRound(play, 26);
				Assert.Equal((13 * rates[kind - 1]).ToString(), Text("ResultCoin"));
				Assert.Equal("+ " + (int)(13 * rates[kind - 1] * extra[level]), Text("ResultBonusCoin"));
				play.Do("click InGameButton ExitYes true");
				Assert.Equal(1000 + (int)(13 * rates[kind - 1] * bonus[level]), Data.iCoin);
			}

			// ExitYes false pays nothing.
			Play none = Enter(6);
			none.Do("wait 3.1", "goal " + Balls()[0], "click InGameButton ExitYes false");
			Assert.Equal(1000, Data.iCoin);
		}

		[Fact]
		public void OnlyAShotWithNoFloorRimOrBackboardContactScoresThree()
		{
			Play play = Enter();
			play.Do("wait 3.1");
			// Each throw touches one of three objects or nothing, and only the untouched throw
			// earns 3.
			foreach (string contact in new[] { "Rim", "BackBoard", "Land", null })
			{
				int before = Score;
				// Read again each pass, since the list can change after a goal.
				string ball = Balls()[0];
				Shoot(play, ball);
				if (contact != null) play.Do($"hit {ball} {contact}");
				// Landing the ball after the goal lets it be caught again in the next pass.
				play.Do("goal " + ball, $"hit {ball} Land");
				Assert.Equal(contact == null ? 3 : 2, Score - before);
			}
			Assert.Equal(1, Data.iToTalCleanShot);

			// A swipe too slow or downward gives no shot: the ball is dropped and a goal counts 2.
			string b = Balls()[1];
			int[] p = At(play, b);
			// The swipe moves down 40 and ends 60 below the start.
			play.Do($"touch began {p[0]} {p[1]}", $"touch moved {p[0]} {p[1] - 40}", $"touch ended {p[0]} {p[1] - 60}");
			Assert.True(Body(b).velocity.magnitude < 0.01f);
			int s = Score;
			play.Do("goal " + b);
			Assert.Equal(2, Score - s);

			// The dropped swipe's history is gone: the next throw gets full power, (25 + 2) * 50 / 60.
			Shoot(play, b);
			Assert.Equal(22.5f, Body(b).velocity.magnitude, 3);
		}
	}
}
