using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the live score on the result screen.
/// </summary>
public class ResultScore : MonoBehaviour {

    Text text;

    GoalInCheck _score;

    // Use this for initialization


    void Start () {
        text = GetComponent<Text>();
        // Needs a GoalInCheck in the scene, or Update throws every frame.
        _score = FindObjectOfType<GoalInCheck>();
    }
	
	// Update is called once per frame
	void Update () {
        text.text = _score.Score.ToString();
    }
}
