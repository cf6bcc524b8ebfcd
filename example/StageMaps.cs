using UnityEngine;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>
		/// The arena prefab of a stage kind (1-6): floor, backboard, the hoop with its net and goal
		/// triggers, the rim swinging about its centre, and seven balls in a row in front of the
		/// camera (0, 5, -24). <paramref name="multi"/>: my rim moves with RimMove_m, an opponent's
		/// hoop (OppRimTexture) stands to the right and the start pad is StartBlockPad_m.
		/// </summary>
		internal static GameObject StageMap(int kind, bool multi)
		{
			GameObject map = Part("Stage_" + kind, null, Vector3.zero);
			Part("Floor", map, new Vector3(0, -0.5f, 0), "Land").AddComponent<BoxCollider>();
			Part("BackBoard", map, new Vector3(0, 9.5f, 5), "BackBoard").AddComponent<BoxCollider>();

			GameObject center = Part("RimCenter", map, new Vector3(0, 8, 4));
			GameObject rim = Part("Rim", map, center.transform.position, "Rim");
			rim.AddComponent<Renderer>();
			rim.AddComponent<AudioSource>();
			rim.AddComponent<BoxCollider>();
			Set(multi ? rim.AddComponent<RimMove_m>() : rim.AddComponent<RimScript>(), "_rimCenter", center);

			GameObject top = Part("GoalCheckTop", rim, Vector3.zero);
			top.AddComponent<BoxCollider>().isTrigger = true;
			GameObject net = Part("Net", top, new Vector3(0, -0.5f, 0));
			net.AddComponent<Animator>();
			net.AddComponent<Renderer>();
			net.AddComponent<NetTexture>();
			Set(top.AddComponent<GoalCheckTop>(), "Net", net);
			GameObject inCheck = Part("GoalInCheck", top, new Vector3(0, -1, 0));
			inCheck.AddComponent<BoxCollider>().isTrigger = true;
			inCheck.AddComponent<AudioSource>();
			GoalInCheck goal = inCheck.AddComponent<GoalInCheck>();
			goal.Net = net;
			goal._2pointSound = new AudioClip { name = "goal_2point" };
			goal._3pointSound = new AudioClip { name = "goal_3point" };

			GameObject pad = Part("StartBlockPad", map, new Vector3(0, 0, -8));
			pad.transform.localRotation = Quaternion.Euler(-80, 0, 0);
			pad.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/10");
			pad.AddComponent<BoxCollider>();
			if (multi)
			{
				GameObject opp = Part("OppRim", map, new Vector3(8, 8, 4));
				opp.AddComponent<Renderer>();
				opp.AddComponent<OppRimTexture>();
				pad.AddComponent<StartBlockPad_m>().OppStage = Part("OppStage", map, new Vector3(8, 0, -8));
			}
			else pad.AddComponent<StartBlockPad>();

			for (int i = 1; i <= 7; i++)
			{
				GameObject ball = Part("Ball_" + i, map, new Vector3(i - 4, 0.5f, -10), "Ball");
				ball.AddComponent<SphereCollider>();
				ball.AddComponent<Rigidbody>();
				ball.AddComponent<Renderer>();
				ball.AddComponent<AudioSource>();
				ball.AddComponent<BallScript>();
			}
			return Engine.MakeAsset(map);
		}

		static GameObject Part(string name, GameObject parent, Vector3 position, string tag = "Untagged")
		{
			var go = new GameObject(name) { tag = tag };
			if (parent != null) go.transform.parent = parent.transform;
			go.transform.position = position;
			return go;
		}
	}
}
