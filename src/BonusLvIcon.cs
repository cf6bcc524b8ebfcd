/*
 * Shows the bonus-coin upgrade level as a shop icon: Start caches the Image, then picks a sprite
 * from hDataManager.getInstance.iBonusCoinUP.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusLvIcon  : MonoBehaviour {
	
	private Image IconImage;
	
	void Start () {
	IconImage = GetComponent<Image>();
	TransImage();
	}
	
	/// <summary>
	/// Public so it can redraw after the level changes, but only once Start has set IconImage.
	/// </summary>
	public void TransImage() {
	switch(hDataManager.getInstance.iBonusCoinUP) {
	case 0 : {
		IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_lv0");
		break;
	}
	case 1 : {
		IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_lv1");
		break;
	}
	case 2 : {
		IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_lv2");
		break;
	}
	case 3 : {
		IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_lv3");
		break;
	}
	case 4 : {
		IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_lv4");
		break;
	}
	// Level 5 is the top level and uses the max sprite; values outside 0–5 keep the current
	// sprite.
	case 5 : {
		IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_coin_max");
		break;
	}
	}
	}
	
}
