using System;
using System.IO;
using Example;

namespace Tests
{
	/// <summary>Starts the example host on a data folder of its own and runs commands, as a player would.</summary>
	public class Play
	{
		readonly StringWriter output = new StringWriter();
		public readonly string Data;
		/// <summary>What the start printed.</summary>
		public readonly string Started;
		public Host Host;

		public Play(string data = null)
		{
			Data = data ?? Path.Combine(Path.GetTempPath(), "bb-" + Guid.NewGuid().ToString("N"));
			Host = new Host(Data, output);
			Started = output.ToString();
		}

		/// <summary>A fresh player: arrange and the commands run on the terms screen, then the player agrees and reaches the main menu.</summary>
		public static Play Menu(Action<hDataManager> arrange = null, params string[] onTerms)
		{
			var play = new Play();
			play.Do("wait 0.1");
			arrange?.Invoke(hDataManager.getInstance);
			play.Do(onTerms);
			play.Do("click AgreeScene agreeUse", "click AgreeScene agreeInfo", "wait 1.2");
			return play;
		}

		/// <summary>Starts the app again on the same data folder: every object is destroyed.</summary>
		public Play Relaunch() { return new Play(Data); }

		/// <summary>Runs the commands and returns what they printed.</summary>
		public string Do(params string[] commands)
		{
			output.GetStringBuilder().Clear();
			foreach (string c in commands) Host.Do(c);
			return output.ToString();
		}

		public string Screen() { return Do("screen"); }
	}
}
