/*
 * Shows either the sign-in or the sign-out image according to hDataManager's bIsGoogleSign flag,
 * and points the Button's targetGraphic at the visible one so its transitions apply to it. Start
 * sets this once, and Update repeats it every frame so a change of the flag shows at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class GooSignBt : MonoBehaviour
{
	public Image gooSignInImg;
	public Image gooSignOutImg;
	void Start ()
	{

		if (hDataManager.getInstance.bIsGoogleSign)
		{
			gooSignInImg.gameObject.SetActive(false);
			gooSignOutImg.gameObject.SetActive(true);
			GetComponent<Button>().targetGraphic = gooSignOutImg;
		}
		else
		{
			gooSignInImg.gameObject.SetActive(true);
			gooSignOutImg.gameObject.SetActive(false);
			GetComponent<Button>().targetGraphic = gooSignInImg;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (hDataManager.getInstance.bIsGoogleSign)
		{
			gooSignInImg.gameObject.SetActive(false);
			gooSignOutImg.gameObject.SetActive(true);
			GetComponent<Button>().targetGraphic = gooSignOutImg;
		}
		else
		{
			gooSignInImg.gameObject.SetActive(true);
			gooSignOutImg.gameObject.SetActive(false);
			GetComponent<Button>().targetGraphic = gooSignInImg;
		}
	}
}
