using UnityEngine;

/// <summary>
/// Placeholder for the result popup; it holds no logic.
/// </summary>
public class ResultPopup : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

}
