/*
 * Shows the current stage level number in the attached Text as soon as the object wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultSuccessTopText : MonoBehaviour {

    public Text text;

    // Use this for initialization
    void Awake()
    {
        text = GetComponent<Text>();

        text.text = hDataManager.getInstance.iStageLevel.ToString();
    }
}
