using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>
		/// Scene 5: a multiplayer match. MultiManager places the arena of iStageKind; the intro
		/// camera pans from the opponent's hoop to mine and lands, the start pad tilts and the clock runs.
		/// </summary>
		static partial void Multi()
		{
			GameObject canvas = Obj("Canvas");
			// The scoreboard is built before MultiManager, so its text objects exist when the
			// manager is added.
			MultiScoreBoard(canvas);
			GameObject managerObj = Obj("MultiManager", canvas);
			Script<AudioSource>(managerObj);
			MultiManager m = Script<MultiManager>(managerObj);
			string[] stages = { "stage_one", "stage_two", "stage_three", "stage_four", "stage_five", "stage_six" };
			// Same six stage fields as the challenge scene, with true selecting the multiplayer
			// maps.
			for (int i = 0; i < 6; i++) Set(m, stages[i], StageMap(i + 1, true));
			m.buttonSound = Obj("ButtonSound", canvas);
			Script<AudioSource>(m.buttonSound);
			m._TimeOutPanel = Obj("TimeOutPanel", canvas, false);
			m._TimeOutImg = Img("TimeOutImg", m._TimeOutPanel, "UI/1_ingame/timeout_1").gameObject;
			Script<TimeOutImg_m>(m._TimeOutImg);
			m.ResultPanel_m = MultiResult(canvas);
			// After MultiManager, whose Awake places the arena that EnemyScoreView_m's Awake looks up.
			Script<EnemyScoreView_m>(Txt("EnemyScoreView_m", canvas).gameObject);
			Script<ScoreView>(Txt("ScoreView", canvas).gameObject);
			Script<TimeView>(Txt("TimeView", canvas).gameObject);

			Script<InputManager>(new GameObject("InputManager"));
			Script<BallsManager>(new GameObject("BallsManager"));
			// The rig pans on a pivot that starts facing the opponent's hoop, then backs down onto (0, 0.1, 0).
			GameObject root = new GameObject("CameraRoot");
			// Combined yaw is 26.93 - 0.01 = 26.92 degrees.
			root.transform.rotation = Quaternion.Euler(0, 26.93f, 0);
			GameObject pivot = new GameObject("CameraPivot");
			pivot.transform.parent = root.transform;
			pivot.transform.localRotation = Quaternion.Euler(0, -0.01f, 0);
			GameObject rig = new GameObject("CameraRig");
			rig.transform.parent = pivot.transform;
			// Relative to the pivot, the camera sits at y 10.84 + 4.9 = 15.74 and z 12.88 - 24 =
			// -11.12, pitched down 24.5 degrees.
			rig.transform.localPosition = new Vector3(0, 10.84f, 12.88f);
			GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
			cam.AddComponent<Camera>();
			cam.transform.parent = rig.transform;
			cam.transform.localPosition = new Vector3(0, 4.9f, -24);
			cam.transform.localRotation = Quaternion.Euler(24.5f, 0, 0);
			// Both movers drive the same camera: the pivot handles the pan and the rig handles the
			// landing. The rig's AudioSource goes on before StartCameraMove.
			Script<StartLeftCameraMove>(pivot)._camera = cam;
			Script<AudioSource>(rig);
			Script<StartCameraMove>(rig)._camera = cam;
		}

		static void MultiScoreBoard(GameObject canvas)
		{
			GameObject go = Obj("ScoreBoard_m", canvas);
			Script<AudioSource>(go);
			ScoreBoard_m b = Script<ScoreBoard_m>(go);
			b.myName = Txt("MyName", go).gameObject;
			b.myWinRate = Txt("MyWinRate", go).gameObject;
			// MyIcon writes into the same name text that the scoreboard holds.
			Script<MyIcon>(Img("MyIcon", go).gameObject).myName = b.myName;
			Script<myNationFlag>(Img("MyNationFlag", go).gameObject);
			b.oppNation = Img("OppNation", go).gameObject;
			b.oppNameText = Txt("OppName", go).gameObject;
			b.oppWinRate = Txt("OppWinRate", go).gameObject;
			b.oppBallUpIcon = Img("OppBallUpIcon", go).gameObject;
			b.oppSizeUpIcon = Img("OppSizeUpIcon", go).gameObject;
			b.oppBonusUpIcon = Img("OppBonusUpIcon", go).gameObject;
			Script<OppIcon>(Img("OppIcon", go).gameObject);
			b.scoreboard_multi = new Sprite { name = "scoreboard_multi" };
			b.scoreboard_2point = new Sprite { name = "scoreboard_2point" };
			b.scoreboard_3point = new Sprite { name = "scoreboard_3point" };
			b._CenterBasicImg = Img("CenterBasicImg", go).gameObject;
			// The center starts on scoreboard_multi. The 2point and 3point sprites are kept on the
			// board for later swaps.
			b._CenterBasicImg.GetComponent<Image>().sprite = b.scoreboard_multi;
			b._CenterPointImg = Img("CenterPointImg", go, null, false).gameObject;
		}

		static GameObject MultiResult(GameObject canvas)
		{
			GameObject panel = Obj("ResultPanel_m", canvas, false);
			ResultPanel_m r = Script<ResultPanel_m>(panel);
			GameObject opp = Obj("Opp", panel), me = Obj("Me", panel);
			r.oppNationFlag = Img("ResultOppNationFlag", opp).gameObject;
			r.oppName = Txt("ResultOppName", opp).gameObject;
			r.oppWinRate = Txt("ResultOppWinRate", opp).gameObject;
			r.oppScore = Txt("ResultOppScore", opp).gameObject;
			r.oppBallUpIcon = Img("ResultOppBallUpIcon", opp).gameObject;
			r.oppSizeUpIcon = Img("ResultOppSizeUpIcon", opp).gameObject;
			r.oppBonusUpIcon = Img("ResultOppBonusUpIcon", opp).gameObject;
			r.oppScoreWin = Img("ResultOppScoreWin", opp).gameObject;
			Script<myNationFlag>(Img("ResultMyNationFlag", me).gameObject);
			r.myName = Txt("ResultMyName", me).gameObject;
			r.myWinRate = Txt("ResultMyWinRate", me).gameObject;
			r.myScore = Txt("ResultMyScore", me).gameObject;
			// Only the player's upgrade icons carry their own components. The opponent's icons are
			// plain images held in fields.
			r.myBallUpIcon = Script<smallBallUpIcon>(Img("ResultMyBallUpIcon", me).gameObject).gameObject;
			r.mySizeUpIcon = Script<smallSizeUpIcon>(Img("ResultMySizeUpIcon", me).gameObject).gameObject;
			r.myBonusUpIcon = Script<smallBonusUpIcon>(Img("ResultMyBonusUpIcon", me).gameObject).gameObject;
			r.myScoreWin = Img("ResultMyScoreWin", me).gameObject;
			r.GetCoinText = Txt("GetCoinText", panel).gameObject;
			r.getBonusText = Txt("GetBonusText", panel).gameObject;
			r.RetryBt = Img("RetryBt", panel).gameObject;
			Script<Button>(r.RetryBt);
			Script<ReTryBt_m>(r.RetryBt);
			r.FindBt = Img("FindBt", panel).gameObject;
			Script<Button>(r.FindBt);
			// ExitBt gets a Button but is kept in no field.
			Script<Button>(Img("ExitBt", panel).gameObject);
			return panel;
		}
	}
}
