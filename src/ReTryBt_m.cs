/*
 * Pulses the object once RecvRematch is set: ScaleUp and ScaleDown then start each other every 0.2
 * seconds, switching the scale between 1.1 and 1 with z at 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReTryBt_m : MonoBehaviour {
    public bool RecvRematch;
    bool isStartCort;

    void OnEnable()
    {
        RecvRematch = false;
        isStartCort = false;
    }

    void Update()
    {
        if(RecvRematch && isStartCort == false)
        {
            // Setting isStartCort keeps Update from starting a second chain.
            RecvRematch = false;
            isStartCort = true;
            StartCoroutine("ScaleUp");
        }
    }

    IEnumerator ScaleUp()
    {
        yield return new WaitForSeconds(0.2f);
        gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 0f);
        StartCoroutine("ScaleDown");
    }

    IEnumerator ScaleDown()
    {
        yield return new WaitForSeconds(0.2f);
        gameObject.transform.localScale = new Vector3(1f, 1f, 0f);
        StartCoroutine("ScaleUp");
    }
}
