/*
 * Sets the icon to the ball upgrade sprite for the stored level at Start: levels 0 to 2 get their
 * numbered sprite, 3 the max sprite, and any other value leaves the existing sprite in place.
 */
using UnityEngine;

public class smallBallUpIcon : MonoBehaviour {

    UnityEngine.UI.Image IconImage;


	// Use this for initialization
	void Start () {
        IconImage = GetComponent<UnityEngine.UI.Image>();

        switch(hDataManager.getInstance.iBallNumUP)
        {
            case 0:
                IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_ball_lv0");
                break;
            case 1:
                IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_ball_lv1");
                break;
            case 2:
                IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_ball_lv2");
                break;
            case 3:
                IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_ball_max");
                break;

        }
	}
}
