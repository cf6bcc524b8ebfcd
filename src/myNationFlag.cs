/*
 * Sets this object's Image to the flag sprite named by the player's nation code, or to the "none"
 * sprite when none loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class myNationFlag : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

        Sprite nationImg = Resources.Load<Sprite>("UI/etc/middle/" + hDataManager.getInstance.sNation);
        if (nationImg == null)
        {
            nationImg = Resources.Load<Sprite>("UI/etc/middle/none");
        }
        GetComponent<Image>().sprite = nationImg;
    }
}
