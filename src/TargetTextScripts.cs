/*
 * Shows the target score and makes it visible only while the nearest parent Image shows
 * ScoreBoard's target sprite, which ImageReturn switches to after the level display.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetTextScripts : MonoBehaviour {

    ScoreBoard _scoreboard;

    // Use this for initialization
    void Start()
    {
        GetComponent<Text>().text = hDataManager.getInstance.iPurposeScore.ToString();
        _scoreboard = FindObjectOfType<ScoreBoard>();
    }

    // Update is called once per frame
    void Update()
    {
        // Sprite references are compared, and the alpha checks keep the color from being reset
        // every frame.
        if (GetComponentInParent<Image>().sprite == _scoreboard.scoreboard_target)
        {
            if (GetComponent<Text>().color.a < 1.0f)
            {
                GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            }
        }
        else
        {
            if (GetComponent<Text>().color.a >= 0.9f)
            {
                GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
            }
        }
    }
}
