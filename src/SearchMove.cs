/*
 * Moves the object along a circular path until `SearchingEnd(true)` stops it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SearchMove : MonoBehaviour {

	bool bIsSearchingEnd;
	float fRotateAngle;

	// Use this for initialization
	void Start () {
		bIsSearchingEnd = false;
		fRotateAngle = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		if (bIsSearchingEnd == true)
			return;
		else
			SearcingRotate ();
	}

	public void SearchingEnd(bool isEnded){
		bIsSearchingEnd = isEnded;
	}

	public void SearcingRotate()
	{
		Vector3 EndPos = Vector3.zero;

		EndPos.x = Mathf.Cos (fRotateAngle);
		EndPos.y = Mathf.Sin (fRotateAngle);
		Vector3 step = new Vector3 (-EndPos.x, EndPos.y, 0);

		// Each frame adds a unit-length step while the angle grows 4 rad/s. At 60 fps the angle
		// grows about 0.067 per frame, giving a radius near 15 units.
		transform.localPosition += step;
		fRotateAngle += 0.1f * Time.deltaTime * 40.0f;
	}

}
