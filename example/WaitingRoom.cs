using UnityEngine;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>
		/// The menu's multiplayer waiting room: my icon, flag and the reward on the left of the pot,
		/// the opponent's slot (searching until matchingOpp shows who was found), the cancel button,
		/// and a pool of coins that fly from both sides into the pot before the match.
		/// </summary>
		internal static void WaitingRoom(GameObject canvas, StageSelectManager manager)
		{
			GameObject panel = Obj("MultiWaitingPanel", canvas, false);
			GameObject cancel = Img("MultiCancelBt", panel).gameObject;
			Script<UnityEngine.UI.Button>(cancel);
			Script<MultiWaitingPanel>(panel)._cancelBt = cancel;
			GameObject reward = Txt("MultiWaitingRewardText", panel).gameObject;
			Script<MultiWaitingRewardText>(reward);
			manager._MultiWaitingPanel = panel;
			manager._multiRewardBox = reward;

			GameObject me = Obj("Me", panel);
			Script<MyIcon>(Img("MyIcon", me).gameObject).myName = Txt("MyName", me).gameObject;
			Script<myNationFlag>(Img("MyNationFlag", me).gameObject);

			GameObject slot = Obj("MatchingOpp", panel);
			matchingOpp opp = Script<matchingOpp>(slot);
			opp.cancelBt = cancel;
			opp.oppNation = Img("OppNation", slot).gameObject;
			opp.oppIcon = Img("OppIcon", slot, null, false).gameObject;
			opp.SearchImg = Img("SearchImg", slot).gameObject;
			Script<SearchMove>(opp.SearchImg);
			opp.oppName = Txt("OppName", slot, "", false).gameObject;
			opp.coinPos1 = Obj("CoinPos1", slot);
			opp.coinPos1.GetComponent<RectTransform>().anchoredPosition = new Vector2(250, 100);
			opp.coinPos2 = Obj("CoinPos2", slot);
			opp.coinPos2.GetComponent<RectTransform>().anchoredPosition = new Vector2(-250, 100);
			opp.purposeImg = Img("Pot", slot).gameObject;
			opp.purposeImg.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -300);
			for (int i = 1; i <= 10; i++) Script<CoinTurnning>(Img("Coin", slot).gameObject);

			GameObject coin = Img("coinImg").gameObject;
			Script<CoinTurnning>(coin);
			Engine.Prefabs["Prefabs/coinImg"] = Engine.MakeAsset(coin);
		}
	}
}
