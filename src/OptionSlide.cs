/*
 * Slides an options panel horizontally. Its hide and show directions are the reverse of
 * GoogleSlide: showing moves it left and hiding moves it right. Awake derives a scaled width from
 * the screen. Start pushes the panel right by 34% of that width, then calls SlideAppear. Update
 * moves it by state until it passes plus or minus half the sprite width, then snaps there. isMove
 * blocks new requests while a slide runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionSlide : MonoBehaviour {

	RectTransform _transform;
	int state;
	float SlideSize;
	bool isMove;

	public GameObject googleObject;

	public GameObject SlideGoogleBt;
	public GameObject SlideYoutubeBt;
	public GameObject SlideFacebookBt;
	public GameObject SlideGdprBt;

	float winSizeX;


	void Awake()
	{
		// Scales the 720 reference by screen width. For example, Screen.width 1440 gives
		// 720/1440*720 = 360, so Start shifts the panel by 0.34*360 = 122.4.
		winSizeX = 720f / Screen.width * 720f;

		_transform = GetComponent<RectTransform> ();
	}

	// Use this for initialization
	void Start () {
		state = 0;
		isMove = false;

		Vector3 v = _transform.anchoredPosition;
		_transform.anchoredPosition = new Vector3 (v.x + (winSizeX * 0.34f), v.y, v.z);
		SlideAppear ();
	}

	// Update is called once per frame
	void Update () {
	
		if (state == 1) {
			Vector3 v = _transform.anchoredPosition;
			v.x += 50f * Time.deltaTime*60;
			
			_transform.anchoredPosition = v; 

			if (_transform.anchoredPosition.x >= (GetComponent<Image> ().sprite.rect.width / 2f)) {
				_transform.anchoredPosition = new Vector3 ( GetComponent<Image> ().sprite.rect.width / 2f, v.y, v.z);
				state = 0;
				isMove = false;
				// googleObject is hidden only once the panel has fully moved right.
				googleObject.SetActive (false);
			}

		} else if (state == -1) {
			Vector3 v = _transform.anchoredPosition;
			v.x -= Time.deltaTime*60 * 30f;

			_transform.anchoredPosition = v; 

			if (_transform.anchoredPosition.x <= -(GetComponent<Image> ().sprite.rect.width / 2f)) {


                _transform.anchoredPosition = new Vector3 (-(GetComponent<Image> ().sprite.rect.width / 2f), _transform.anchoredPosition.y, 0);
				state = 0;
				isMove = false;
			}
		}
	}

	public void SlideAppear() {

		if (isMove)return;

		isMove = true;
		// Appearing uses state -1, so the panel moves left.
		state = -1;

        // Exactly one of the YouTube and Facebook buttons is shown, chosen by the hDataManager
        // flag.
        if (hDataManager.getInstance.bIsYoutube)
        {
            SlideYoutubeBt.gameObject.SetActive(true);
            SlideFacebookBt.gameObject.SetActive(false);
        }
        else
        {
            SlideFacebookBt.gameObject.SetActive(true);
            SlideYoutubeBt.gameObject.SetActive(false);
        }

        if (GdprManager.Instance.isGDPROptionBtnOn == true)
		{
			SlideGdprBt.gameObject.SetActive (true);  
		}
		else
		{
			SlideGdprBt.gameObject.SetActive (false);
		}
		SlideGoogleBt.gameObject.SetActive (true);
	}

	public void SlideDisAppear() {
		if (isMove) {
			return;
		}
		isMove = true;
		state = 1;
		SlideGoogleBt.gameObject.SetActive (false);

	}

}
