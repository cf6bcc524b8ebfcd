/*
 * Shows the remaining seconds as two digits, refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeView : MonoBehaviour {

    Text text;

    void Start()
    {
        text = GetComponent<Text>();
        // The cast truncates, so 9.7 seconds shows as 09.
        text.text = string.Format("{0:D2}", (int)hDataManager.getInstance.fLeftTime);
    }

    void Update()
    {
        text.text = string.Format("{0:D2}", (int)hDataManager.getInstance.fLeftTime);
    }
}
