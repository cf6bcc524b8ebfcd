/*
 * Writes the player's score from GoalInCheck as three digits, once in Start and again whenever
 * ScoreReText is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreView : MonoBehaviour {

    GoalInCheck _score;
    Text text;

	// Use this for initialization
    void Start()
    {
        text =  GetComponent<Text>();

        _score = FindObjectOfType<GoalInCheck>();

        ScoreReText();
    }

    public void ScoreReText()
    {
        // Looks the component up again if the earlier search found none.
        if(_score == null)
        {
            _score = FindObjectOfType<GoalInCheck>(); 
        }

        text.text = string.Format("{0:D3}", _score.Score);
    }
}
