/*
 * Sets the icon to the bonus coin upgrade sprite for the stored level at Start; levels 0 to 4 map
 * to numbered sprites, 5 to the max sprite, and any other value keeps the current sprite. It runs
 * once per object, so a later upgrade shows only on a new instance.
 */
using UnityEngine;

public class smallBonusUpIcon : MonoBehaviour {

    UnityEngine.UI.Image IconImage;

	// Use this for initialization
	void Start () {
        IconImage = GetComponent<UnityEngine.UI.Image>();

        switch (hDataManager.getInstance.iBonusCoinUP)
        {
            case 0:
                IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_lv0");
                break;
            case 1:
                IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_lv1");
                break;
            case 2:
                IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_lv2");
                break;
            case 3:
                IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_lv3");
                break;
            case 4:
                IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_lv4");
                break;
            case 5:
                IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_max");
                break;

        }
	}
}
