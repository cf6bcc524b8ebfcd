/*
 * Yaws the attached object around world Y at 15.1°/s from the first frame, until its local Y angle
 * comes down to 333.07°.
 */
using UnityEngine;

public class StartLeftCameraMove : MonoBehaviour {
	private Transform _transform;
	public GameObject _camera;
	
	private bool bIsStart = true;

//_____________________________________________
    
	void Awake () {
	_transform = GetComponent<Transform>();
	}
	
//_____________________________________________
    
    void Start () {
	
    }
    
//_____________________________________________
    
    
	void Update () {
	if(bIsStart) {
		StartingCameraMove();
	}
	}
	
	
	void StartingCameraMove() {
	_transform.Rotate(new Vector3(0,-15.1f*Time.deltaTime,0), Space.World);
		
	// Euler angles run from 0 to 360, so starting from 0 the first step wraps to about 359.7. The
	// turn then lasts about (360 − 333.07) / 15.1 ≈ 1.8 s. A starting angle between 0 and 333.07
	// stops it after one frame.
	if(_transform.localRotation.eulerAngles.y <= 333.07f) {
		bIsStart = false;
	}
	}
}
