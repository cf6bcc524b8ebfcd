using UnityEngine;

public class InputManager : MonoBehaviour {
	private static InputManager _instance = null;

	public static InputManager Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<InputManager>();
			}

			if (_instance == null) {
				GameObject obj = new GameObject("InputManager");
				_instance = obj.AddComponent<InputManager>();
			}

			return _instance;
		}
	}

	//===================================================
	// Track Start/Stop Command
	//===================================================
	int stopCount = 0;

	//===================================================
	// keyBoard
	//===================================================
	public delegate void keyDelegate(KeyCode code);

	//===================================================
	// Touch Event
	//===================================================
	public delegate void touchDelegate (InputType type, TouchPhase phase, Vector3 pos, int id);
	public event touchDelegate touchEvent;

	void Awake(){
		// This replaces the global physics gravity for all rigidbodies.
		Physics.gravity = new Vector3(0,-60,0);    
	}

	//===================================================
	// Update
	//===================================================
	void Update () {
		// Raising an event with no subscribers would throw, so dispatch is skipped.
		if (touchEvent == null)
			return;
		
		touchFunction();
	}

	/// <summary>
	/// This also dispatches touches, so a frame's touches go out from the first of FixedUpdate and
	/// Update that runs in it; touchFunction skips the rest of that frame's calls.
	/// </summary>
	void FixedUpdate() {
		if (touchEvent == null)
			return;
		
		touchFunction();
	}

	int lastTouchFrame = -1;

	void touchFunction() {
		// Each frame's touches are reported once, however many physics steps the frame runs.
		if (lastTouchFrame == Time.frameCount)
			return;
		lastTouchFrame = Time.frameCount;

		// check for touch
		if (Input.touchCount > 0) {
			// Only the first touch is read, so the id passed on is always 0.
			for (int i = 0; i < 1; i++){
				Touch touch0 = Input.GetTouch(i);
				Vector3 tPos = new Vector3(touch0.position.x, touch0.position.y, 1);
				if (touch0.phase == TouchPhase.Began) {
					touchEvent(InputType.FINGER, TouchPhase.Began, tPos, i);
				} else if (touch0.phase == TouchPhase.Moved) {
					touchEvent(InputType.FINGER, TouchPhase.Moved, tPos, i);
				} else if (touch0.phase == TouchPhase.Stationary) {
					touchEvent(InputType.FINGER, TouchPhase.Stationary, tPos, i);
				} else if (touch0.phase == TouchPhase.Ended || touch0.phase == TouchPhase.Canceled){
					// A canceled touch is reported as its end, so listeners release it.
					touchEvent(InputType.FINGER, TouchPhase.Ended, tPos, i);
				}
			}
		}
	}

	void processKey() {
		// Key Board
		if (Input.GetKeyDown(KeyCode.Escape)) {
		}
	}
}
