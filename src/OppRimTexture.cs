/*
 * Sets the opponent rim's texture and size from iOppRimUp when the object wakes. Levels 1–3 swap
 * the ring texture and add 0.022, 0.044 or 0.11 to the x and y scale, leaving z unchanged.
 */
using UnityEngine;

public class OppRimTexture : MonoBehaviour {
    Transform _transform;


	void Awake () {
        _transform = GetComponent<Transform>();

        // Level 0 keeps the scene's scale. A value outside 0–3 changes neither texture nor scale.
        if (hDataManager.getInstance.iOppRimUp == 0)
        {
            GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("170923/ring0");  //기본형태
        }
        else if(hDataManager.getInstance.iOppRimUp == 1)
        {
            GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("170923/ring1"); 
            Vector3 updateSize = new Vector3(0.022f, 0.022f, 0f);
             _transform.localScale += updateSize;
        }
        else if (hDataManager.getInstance.iOppRimUp == 2)
        {
            GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("170923/ring2");
            Vector3 updateSize = new Vector3(0.044f, 0.044f, 0f);
            _transform.localScale += updateSize;
        }
        else if (hDataManager.getInstance.iOppRimUp == 3)
        {
            GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("170923/ring3");
            Vector3 updateSize = new Vector3(0.11f, 0.11f, 0f);
            _transform.localScale += updateSize;
        }

    }
}
