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
		Vector3 g = new Vector3(0,-60,0);
		Physics.gravity = g;    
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
	/// This also dispatches touches, so listeners get reports from both Update and FixedUpdate and
	/// can see the same phase several times per rendered frame.
	/// </summary>
	void FixedUpdate() {
		if (touchEvent == null)
			return;
		
		touchFunction();
	}

	void touchFunction() {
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
				} else if (touch0.phase == TouchPhase.Ended){
					// Canceled touches match no branch and are never reported.
					touchEvent(InputType.FINGER, touch0.phase, tPos, i);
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
