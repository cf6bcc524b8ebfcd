using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>Scene 4: the challenge. InGameButton places the stage map of iStageKind.</summary>
		static partial void InGame()
		{
			// Tagged MainCamera so Camera.main finds this camera; the multiplayer scene builds its
			// own camera under a rig instead.
			GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
			cam.AddComponent<Camera>();
			cam.transform.position = new Vector3(0, 5, -24);
			Script<InputManager>(new GameObject("InputManager"));
			Script<BallsManager>(new GameObject("BallsManager"));
			GameObject bgm = new GameObject("IngameBgm");
			Script<AudioSource>(bgm);
			Script<IngameBgm>(bgm);

			GameObject canvas = Obj("Canvas");
			GameObject buttons = Obj("InGameButton", canvas);
			Script<AudioSource>(buttons);
			InGameButton game = Script<InGameButton>(buttons);
			string[] stages = { "stage_one", "stage_two", "stage_three", "stage_four", "stage_five", "stage_six" };
			// Binds the fields stage_one to stage_six by name to stage maps 1 to 6. The
			// multiplayer scene passes true for the same six fields.
			for (int i = 0; i < 6; i++) Set(game, stages[i], StageMap(i + 1, false));
			game.EndSound = Resources.Load<AudioClip>("Audio/9");
			game.TimeCountSound = Resources.Load<AudioClip>("Audio/12");
			game._ButtonSound = Obj("ButtonSound", canvas);
			Script<AudioSource>(game._ButtonSound);
			game.AdmobPlace = Obj("AdmobPlace", canvas);

			ScoreBoard board = Script<ScoreBoard>(Obj("ScoreBoard", canvas));
			Script<AudioSource>(board.gameObject);
			board.CenterInfo = Img("CenterInfo", board.gameObject).gameObject;
			Script<ScoreboardLvText>(Txt("ScoreboardLvText", board.CenterInfo).gameObject);
			Script<TargetTextScripts>(Txt("TargetText", board.CenterInfo).gameObject);
			board.CenterInfo2 = Img("CenterInfo2", board.gameObject).gameObject;
			board.newImage = Obj("NewImage", board.gameObject, false);
			Script<ScoreView>(Txt("ScoreView", canvas).gameObject);
			Script<TimeView>(Txt("TimeView", canvas).gameObject);

			UICanvas ui = Script<UICanvas>(canvas);
			ui.pauseBt = Script<Button>(Img("PauseBt", canvas).gameObject).gameObject;
			ui.BallUpImg = Img("BallUpImg", canvas).gameObject;
			ui.SizeUpImg = Img("SizeUpImg", canvas).gameObject;
			ui.BonusUpImg = Img("BonusUpImg", canvas).gameObject;

			game.pausePanel = Obj("PausePanel", canvas, false);
			game.pausePopup = Obj("PausePopup", game.pausePanel);
			Script<PausePopup>(game.pausePopup);
			game._SoundOnOffImg = Img("SoundOnOffImg", game.pausePopup).gameObject;
			game.RealExitPopup = Obj("RealExitPopup", game.pausePanel, false);
			Script<ExitText>(Txt("ExitText", game.RealExitPopup).gameObject);
			game.RealRetryPopup = Obj("RealRetryPopup", game.pausePanel, false);
			Script<RetryText>(Txt("RetryText", game.RealRetryPopup).gameObject);

			game._TimeOutPanel = Obj("TimeOutPanel", canvas, false);
			game._TimeOutImage = Img("TimeOutImg", game._TimeOutPanel, "UI/1_ingame/timeout_1").gameObject;
			Script<TimeOutImg>(game._TimeOutImage);

			// One object serves both as game.resultPanel and as the parent of every result widget
			// below.
			GameObject result = game.resultPanel = Obj("ResultPanel", canvas, false);
			Script<ResultPopup>(result);
			Script<ResultScore>(Txt("ResultScore", result).gameObject);
			Script<ResultCoin>(Txt("ResultCoin", result).gameObject);
			Script<ResultBonusCoin>(Txt("ResultBonusCoin", result).gameObject);
			Script<ResultMaxScoreText>(Txt("ResultMaxScoreText", result).gameObject);
			GameObject next = Obj("ResultNextLevel", result);
			// LevelText is a child of ResultNextLevel's own object.
			Script<ResultNextLevel>(next).LevelText = Txt("NextLevelCoin", next).gameObject;
			game.ResultNewimage = Obj("ResultNewImage", result, false);
			Script<RewardADBt>(Script<Button>(Img("RewardADBt", result).gameObject).gameObject);
			game._ShareBt = Obj("ShareBt", result);

			game.successResult = Obj("SuccessResult", result);
			Script<ResultSuccessTopText>(Txt("ResultSuccessTopText", game.successResult).gameObject);
			game.failResult = Obj("FailResult", result);
			// Continue and retry both sit under FailResult, and only RetryObj is built with false.
			game.continueObj = Obj("ContinueObj", game.failResult);
			game.retryObj = Obj("RetryObj", game.failResult, false);
			Script<DiaContinuePrice>(Txt("DiaContinuePrice", game.continueObj).gameObject);

			game._DiaLackPanel = Obj("DiaLackPanel", result, false);
			game._DiaLackPopup = Obj("DiaLackPopup", game._DiaLackPanel);
			Script<DiaLackText>(Txt("DiaLackText", game._DiaLackPopup).gameObject);
			game._DiaBuyPopup = Obj("DiaBuyPopup", game._DiaLackPanel, false);

			ContinueProgress bar = Script<ContinueProgress>(Img("ContinueProgress", game.continueObj).gameObject);
			bar._diaLackPanel = game._DiaLackPanel;
			bar._ButtonSound = game._ButtonSound;
		}
	}
}
