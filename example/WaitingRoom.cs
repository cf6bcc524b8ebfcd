using UnityEngine;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>The menu's multiplayer waiting room: for now only what StageSelectManager reaches.</summary>
		internal static void WaitingRoom(GameObject canvas, StageSelectManager manager)
		{
			GameObject panel = Obj("MultiWaitingPanel", canvas, false);
			Script<MultiWaitingPanel>(panel)._cancelBt = Obj("MultiCancelBt", panel);
			GameObject reward = Txt("MultiWaitingRewardText", panel).gameObject;
			Script<MultiWaitingRewardText>(reward);
			manager._MultiWaitingPanel = panel;
			manager._multiRewardBox = reward;
		}
	}
}
