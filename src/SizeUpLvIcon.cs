/*
 * Sets the attached Image to the shop icon for the current iRimSizeUP level, loaded by path from
 * Resources. Start calls TransImage once, and it is public so it can be called again after the
 * level changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SizeUpLvIcon : MonoBehaviour
{
	Image IconImage;
	// Use this for initialization
	void Start ()
	{
		IconImage = GetComponent<Image>();
		TransImage();
	}

	public void TransImage()
	{
		switch(hDataManager.getInstance.iRimSizeUP)
		{
		case 0:
			IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_size_lv0");
			break;
		case 1:
			IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_size_lv1");
			break;
		case 2:
			IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_size_lv2");
			break;
		case 3:
			// Level 3 uses the max sprite. Levels outside 0 to 3 leave the sprite unchanged, and a
			// path with no asset gives null, which clears it.
			IconImage.sprite = Resources.Load<Sprite>("UI/3_shop/shop_up_size_max");
			break;
		}
	}
}
