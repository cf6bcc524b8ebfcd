/*
 * Flashes the time-out image by alternating two sprites, then asks InGameButton for the result
 * screen. ChangeStart begins with timeout_2 because imageKind starts at 0; each coroutine swaps
 * the sprite, counts, and starts the other, and on the seventh swap (count 7 > 6) calls ResultSet
 * instead of continuing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TimeOutImg : MonoBehaviour {

    int changeCount;
    int imageKind;

    // Use this for initialization
	void Start () {
        changeCount = 0;
        imageKind = 0;//0: out 1 : over
	}

    public void ChangeStart()
    {
        if (imageKind == 1)
        {
            StartCoroutine("ImageChange");
        }
        else if (imageKind == 0)
        {
            StartCoroutine("ImageChange2");
        }
    }

    IEnumerator ImageChange()
    {
        // Scaled by frame time, so at 60 fps (deltaTime about 1/60) each wait is about 0.1
        // seconds.
        yield return new WaitForSeconds(0.1f * Time.deltaTime * 60.0f);
        GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/1_ingame/timeout_1");
        changeCount++;
        imageKind = 0;

        if (changeCount > 6)
        {
            FindObjectOfType<InGameButton>().ResultSet();
        }
        else
        {
            StartCoroutine("ImageChange2");
        }
    }

    IEnumerator ImageChange2()
    {
        yield return new WaitForSeconds(0.1f * Time.deltaTime * 60.0f);
        GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/1_ingame/timeout_2");
        changeCount++;
        imageKind = 1;

        if (changeCount > 6)
        {
            FindObjectOfType<InGameButton>().ResultSet();
        }
        else
        {
            StartCoroutine("ImageChange");
        }
    }
}
