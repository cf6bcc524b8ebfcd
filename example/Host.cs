using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// The device and the engine's loop: loads scenes through <see cref="Scenes"/>, runs frames and
	/// turns the commands of README.md into taps, touches, keys, physics events and device messages.
	/// </summary>
	public class Host
	{
		readonly TextWriter output;
		Vector2 lastTouch;
		bool loaded;

		/// <summary>Starts the app from scene 0 and runs its first frame, as on the device; every earlier object is destroyed.</summary>
		public Host(string dataPath, TextWriter output)
		{
			this.output = output;
			Engine.Reset();
			Directory.CreateDirectory(dataPath);
			Application.persistentDataPath = dataPath;
			CrossManager.Instance = new CrossManager();
			AndroidJavaObject.Calls.Clear();
			AndroidJavaObject.OnCall = call => output.WriteLine("device: " + call);
			Engine.SceneBuilder = index => { loaded = true; output.WriteLine("scene " + index); Scenes.Build(index); };
			Engine.LoadSceneNow(0);
			Step();
		}

		public bool Quit { get { return Engine.QuitRequested; } }

		public void Do(string line)
		{
			string[] w = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) return;
			switch (w[0])
			{
				case "click": Click(w[1], w[2], w.Length > 3 ? w[3] : null); break;
				case "send": Send(w[1], w[2], w.Length > 3 ? w[3] : null); break;
				case "touch": Touch(w[1], float.Parse(w[2], CultureInfo.InvariantCulture), float.Parse(w[3], CultureInfo.InvariantCulture)); break;
				case "key": Input.keysDown.Add(KeyCode.Escape); Step(); break;
				case "goal": Goal(w[1]); break;
				case "hit": Hit(w[1], w[2]); break;
				case "wait": Wait(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
				case "screen": Screen(); break;
				default: output.WriteLine("unknown command: " + w[0]); break;
			}
		}

		/// <summary>One frame; when it loads a scene, that scene's first frame too, as a device draws it before a tap can land.</summary>
		void Step()
		{
			loaded = false;
			Engine.Step();
			if (loaded && !Quit) Step();
		}

		public void Wait(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 60); i > 0 && !Quit; i--) Step();
		}

		/// <summary>A button press on the active object carrying that script.</summary>
		public void Click(string script, string method, string arg)
		{
			Type type = typeof(hDataManager).Assembly.GetType(script);
			MonoBehaviour target = type == null ? null : Engine.Objects.Where(g => g.activeInHierarchy)
				.Select(g => (MonoBehaviour)g.GetComponent(type)).FirstOrDefault(c => c != null);
			if (target == null) { output.WriteLine("refused: no active " + script); return; }
			Button button = target.GetComponent<Button>();
			if (button != null && (!button.enabled || !button.interactable)) { output.WriteLine("refused: " + script + " button is off"); return; }
			MethodInfo m = type.GetMethods(BindingFlags.Public | BindingFlags.Instance)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (m == null) { output.WriteLine("refused: no " + script + "." + method); return; }
			object[] args = arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			Step();
		}

		/// <summary>The Android side calling a script by object name (UnitySendMessage).</summary>
		public void Send(string objectName, string method, string text)
		{
			if (method == "RecvInappPurchase") { output.WriteLine("refused: only the store sends RecvInappPurchase"); return; }
			GameObject go = GameObject.Find(objectName);
			if (go == null) { output.WriteLine("refused: no object " + objectName); return; }
			go.SendMessage(method, text);
			Step();
		}

		public void Touch(string phase, float x, float y)
		{
			var p = (TouchPhase)Enum.Parse(typeof(TouchPhase), phase, true);
			var pos = new Vector2(x, y);
			Input.touches.Add(new UnityEngine.Touch { position = pos, deltaPosition = p == TouchPhase.Began ? Vector2.zero : pos - lastTouch, phase = p });
			lastTouch = pos;
			Step();
		}

		GameObject Ball(string name)
		{
			GameObject ball = Engine.Objects.FirstOrDefault(g => g.name == name && g.tag == "Ball" && g.activeInHierarchy);
			if (ball == null) output.WriteLine("refused: no active ball " + name);
			return ball;
		}

		/// <summary>The physics engine: the ball passes the hoop's upper, then lower trigger.</summary>
		public void Goal(string name)
		{
			GameObject ball = Ball(name);
			GoalCheckTop top = UnityEngine.Object.FindObjectOfType<GoalCheckTop>();
			if (ball == null || top == null) return;
			Collider c = ball.GetComponent<Collider>();
			top.SendMessage("OnTriggerEnter", c);
			top.GetComponentInChildren<GoalInCheck>().SendMessage("OnTriggerEnter", c);
			Step();
		}

		/// <summary>The physics engine: the ball touches the floor, rim or backboard.</summary>
		public void Hit(string name, string tag)
		{
			GameObject ball = Ball(name);
			GameObject other = Engine.Objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
			if (ball == null || other == null) return;
			ball.SendMessage("OnCollisionEnter", new Collision { collider = other.GetComponent<Collider>() });
			Step();
		}

		/// <summary>Prints every active object with its text, sprite and, for balls, screen position.</summary>
		public void Screen()
		{
			foreach (GameObject root in Engine.Objects.Where(g => g.transform.parent == null && g.activeInHierarchy).ToList())
				Print(root.transform, 0);
		}

		void Print(Transform t, int depth)
		{
			GameObject go = t.gameObject;
			string line = new string(' ', depth * 2) + go.name;
			Text text = go.GetComponent<Text>();
			if (text != null && text.enabled) line += " \"" + text.text + "\"";
			Image image = go.GetComponent<Image>();
			if (image != null && image.enabled && image.sprite != null) line += " [" + image.sprite.name + "]";
			if (image != null && !image.enabled) line += " (hidden image)";
			Button button = go.GetComponent<Button>();
			if (button != null && !button.interactable) line += " (disabled)";
			if (go.tag == "Ball" && Camera.main != null)
			{
				Vector3 s = Camera.main.WorldToScreenPoint(t.position);
				line += " @ " + Math.Round(s.x) + "," + Math.Round(s.y);
			}
			output.WriteLine(line);
			foreach (Transform child in Enumerable.Range(0, t.childCount).Select(t.GetChild))
				if (child.gameObject.activeSelf) Print(child, depth + 1);
		}
	}
}
