using UnityEngine;
using UnityEngine.UI;

public class OppIcon : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Hides itself on its first frame and stays hidden until something reactivates it.
		gameObject.SetActive (false);
	}
}
