/*
 * Tests of the start scene and the terms scene, checked through Engine.LoadedScene after timed
 * waits, clicks on AgreeScene's two boxes and key presses.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The start (scene 0) and L3, the terms scene.</summary>
	public class StartTests
	{
		[Fact]
		public void FirstLaunchOpensTheTermsScene()
		{
			var play = new Play();
			play.Do("wait 0.1");
			Assert.Equal(1, Engine.LoadedScene);
			Assert.False(hDataManager.getInstance.bIsAgree);
		}

		[Fact]
		public void AgreedSaveOpensTheMainMenuWithTheCrossFlag()
		{
			var play = new Play();
			hDataManager.getInstance.bIsAgree = true;
			hDataManager.getInstance.SaveData();
			play = play.Relaunch();
			Assert.True(hDataManager.getInstance.bIsAgree);
			// With an agreed save, a 0.02 second wait is enough to go from the start straight to
			// scene 3.
			play.Do("wait 0.02");
			Assert.Equal(3, Engine.LoadedScene);
		}

		[Fact]
		public void BothBoxesSaveTheAgreementAndOpenTheMenuWithinASecond()
		{
			var play = new Play();
			play.Do("wait 0.1", "click AgreeScene agreeUse", "click AgreeScene agreeInfo", "wait 0.9");
			// After 0.9 seconds the menu is not open yet, and 0.2 seconds more opens it, so the
			// change comes between those two times.
			Assert.Equal(1, Engine.LoadedScene);
			play.Do("wait 0.2");
			Assert.Equal(3, Engine.LoadedScene);
			Assert.False(hDataManager.getInstance.bIsCross);
			Assert.Contains("<isAgree>True</isAgree>", System.IO.File.ReadAllText(System.IO.Path.Combine(play.Data, "BasketBallDataSave.xml")));
		}

		[Fact]
		public void OneBoxStaysAndBackKeyBeforeAgreeingQuits()
		{
			var play = new Play();
			// agreeInfo is clicked twice, so even after 2 seconds the agreement must not be saved.
			play.Do("wait 0.1", "click AgreeScene agreeUse", "click AgreeScene agreeInfo", "click AgreeScene agreeInfo", "wait 2");
			Assert.Equal(1, Engine.LoadedScene);
			Assert.False(hDataManager.getInstance.bIsAgree);
			Assert.False(play.Host.Quit);
			play.Do("key escape");
			Assert.True(play.Host.Quit);
		}
	}
}
