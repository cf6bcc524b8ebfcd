/*
 * Shows the ball upgrade level as a shop icon: Start caches the Image, then picks a sprite from
 * hDataManager.getInstance.iBallNumUP.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallsLvIcon  : MonoBehaviour {
	
	private Image IconImage;
	
	void Start () {
	IconImage = GetComponent<Image>();
	TransImage();
	}
	
	/// <summary>
	/// Needs IconImage cached by Start first; level 3 shows the max sprite, and values outside 0–3
	/// keep the current sprite.
	/// </summary>
	public void TransImage() {
	switch(hDataManager.getInstance.iBallNumUP) {
	case 0 : {
		IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_ball_lv0");
		break;
	}
	case 1 : {
		IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_ball_lv1");
		break;
	}
	case 2 : {
		IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_ball_lv2");
		break;
	}
	case 3 : {
		IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_ball_max");
		break;
	}
	}
	}
}
