/*
 * Tests of the save data held by the hDataManager singleton, each on a Play host with its own
 * temporary folder. Values are set on the singleton, written with SaveData and read back after
 * Relaunch, which starts a new host on the same folder. After a relaunch, hDataManager.getInstance
 * has to be fetched again. SavedCount reads the saveCount node of the XML save file, so a test can
 * check that each save adds one.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>L1 and L2 at the save-data level, and the rules the save rests on.</summary>
	public class SaveDataTests
	{
		[Fact]
		public void FirstLaunchWritesStartingValuesAndDeviceUuid()
		{
			var play = new Play();
			hDataManager data = hDataManager.getInstance;
			Assert.Equal(1000, data.iCoin);
			Assert.Equal(100, data.iDiamond);
			Assert.Equal(1, data.iOpenStage);
			Assert.Equal(1, data.iEveryDay);
			Assert.Equal(5, data.uuid.Split('-').Length);
			Assert.Equal(data.uuid.Split('-')[4], data.shortUUID);
			Assert.True(File.Exists(Path.Combine(play.Data, "BasketBallDataSave.xml")));
		}

		[Fact]
		public void RelaunchReadsEverySavedValueBack()
		{
			var play = new Play();
			hDataManager data = hDataManager.getInstance;
			data.iCoin = 4321; data.iDiamond = 77; data.iBallNumUP = 2; data.iRimSizeUP = 1; data.iBonusCoinUP = 3;
			data.iStageTwoMaxScore = 55; data.iOpenStage = 3; data.bIsSound = false; data.iReviewCount = 12;
			string uuid = data.uuid;
			data.SaveData();
			// The count is taken before the relaunch so that the later save can be checked to add
			// exactly one.
			int saves = SavedCount(play);

			play.Relaunch();
			// Relaunch destroys every object, so the old reference would still show the values
			// that were set before it.
			data = hDataManager.getInstance;
			Assert.Equal(4321, data.iCoin);
			Assert.Equal(77, data.iDiamond);
			Assert.Equal((2, 1, 3), (data.iBallNumUP, data.iRimSizeUP, data.iBonusCoinUP));
			Assert.Equal(55, data.iStageTwoMaxScore);
			Assert.Equal(3, data.iOpenStage);
			Assert.False(data.bIsSound);
			Assert.Equal(uuid, data.uuid);
			data.SaveData();
			Assert.Equal(saves + 1, SavedCount(play));
		}

		internal static int SavedCount(Play play)
		{
			var doc = new System.Xml.XmlDocument();
			doc.Load(Path.Combine(play.Data, "BasketBallDataSave.xml"));
			// If the path is missing, SelectSingleNode returns null and this line throws rather
			// than returning a count.
			return int.Parse(doc.SelectSingleNode("DataInfo/Data/saveCount").InnerText);
		}
	
		[Fact]
		public void MakeCommaNumGroupsThousands()
		{
			new Play();
			hDataManager data = hDataManager.getInstance;
			// Commas go in every three digits from the right, so 1234567 becomes "1,234,567" and
			// 999 gets no comma.
			Assert.Equal(new[] { "7", "999", "1,000", "12,345", "1,234,567" },
				new[] { 7, 999, 1000, 12345, 1234567 }.Select(data.MakeCommaNum).ToArray());
		}

		[Fact]
		public void GiftReadinessComesFromTheSavedReceiptTime()
		{
			var play = new Play();
			// The receipt times tried are now, 11 minutes ago and one month ago.
			System.DateTime now = System.DateTime.Now;
			(bool, int)[] ready = new[] { now, now.AddMinutes(-11), now.AddMonths(-1) }.Select(t =>
			{
				hDataManager data = hDataManager.getInstance;
				(data.iGiftRecv_Year, data.iGiftRecv_Month, data.iGiftRecv_Day) = (t.Year, t.Month, t.Day);
				(data.iGiftRecv_hour, data.iGiftRecv_min, data.iGiftRecv_sec) = (t.Hour, t.Minute, t.Second);
				data.SaveData();
				// Readiness is read after a relaunch, so it comes from the saved time and not from
				// the fields set just above.
				play = play.Relaunch();
				return (hDataManager.getInstance.bIsGiftTime, hDataManager.getInstance.iGiftTime_min);
			}).ToArray();
			// A receipt time of now is not ready, while both older times report ready with
			// iGiftTime_min of 10.
			Assert.False(ready[0].Item1);
			Assert.Equal((true, 10), ready[1]);
			Assert.Equal((true, 10), ready[2]);
		}
	}
}
