/*
 * Sets this object's texture from hDataManager.iRimSizeUP when the object wakes.
 */
using UnityEngine;

public class NetTexture : MonoBehaviour {

	void Awake () {
        // Values 0 to 3 each pick their own texture, and any other value leaves the texture
        // unchanged. Renderer.material gives this renderer its own material copy, so other objects
        // using the shared material keep their texture.
        if (hDataManager.getInstance.iRimSizeUP == 0)
        {
            GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("170923/ring0");
        }
        else if (hDataManager.getInstance.iRimSizeUP == 1)
        {
            GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("170923/ring1");
        }
        else if (hDataManager.getInstance.iRimSizeUP == 2)
        {
            GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("170923/ring2");
        }
        else if (hDataManager.getInstance.iRimSizeUP == 3)
        {
            GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("170923/ring3");
        }
        
	}

}
