/*
 * Slides the attached UI panel horizontally in and out. Start pushes it left by 34% of the screen
 * width and immediately calls SlideAppear. Update then moves it each frame by state until it hits
 * a stop point and snaps there. While a slide runs, isMove makes both SlideAppear and
 * SlideDisAppear ignore further calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoogleSlide : MonoBehaviour {

	RectTransform _transform;
	/// <summary>
	/// Motion direction read by Update: 1 moves right, -1 moves left, 0 is idle.
	/// </summary>
	int state;
	bool isMove;

	public GameObject googleObjects;
	public GameObject SlideGoogleBt;

	float winSizeX;


	void Awake()
	{
		_transform = GetComponent<RectTransform> ();

	}

	// Use this for initialization
	void Start () {
		winSizeX = Screen.width;
        state = 0;
		isMove = false;

		Vector3 v = _transform.anchoredPosition;
		_transform.anchoredPosition = new Vector3 (v.x - (winSizeX * 0.34f ), v.y, v.z);
		SlideAppear ();
	}
	
	// Update is called once per frame
	void Update () {
	
		if (state == 1) {
			Vector3 v = _transform.anchoredPosition;
			// Multiplying by Time.deltaTime*60 keeps speed frame-rate independent: at 60 fps this
			// adds 30 units per frame, at 30 fps about 60.
			v.x += 30f * Time.deltaTime*60;
			
			_transform.anchoredPosition = v; 

			// The stop test uses half the sprite's width plus 50, while the snap below uses the
			// RectTransform's own width.
			if (_transform.anchoredPosition.x >= (GetComponent<Image> ().sprite.rect.width / 2f) + 50) {
                float width = this.gameObject.GetComponent<RectTransform>().rect.width;
                _transform.anchoredPosition = new Vector3(width * 0.5f + 50, _transform.anchoredPosition.y, 0);

                state = 0;
				isMove = false;
			}

		} else if (state == -1) {
			Vector3 v = _transform.anchoredPosition;
			v.x -= 50f * Time.deltaTime*60;

			_transform.anchoredPosition = v; 

			if (_transform.anchoredPosition.x <= -winSizeX * 0.34f) {
				_transform.anchoredPosition = new Vector3 (-winSizeX*0.34f, v.y, v.z);
				state = 0;
				// The Google objects are deactivated only after the panel has fully moved out.
				googleObjects.SetActive (false);
				isMove = false;
			}
				
		
		}
	}

	public void SlideAppear() {

		if (isMove) return;

		isMove = true;
		state = 1;
		SlideGoogleBt.gameObject.SetActive (true); 
    }

	public void SlideDisAppear() {
		if (isMove) {
			return;
		}
		isMove = true;
		state = -1;
		SlideGoogleBt.gameObject.SetActive (false);
	}

}
