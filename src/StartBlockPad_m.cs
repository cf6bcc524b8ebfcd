/*
 * Tilts the start pad after the intro camera sets bIsMove, then starts the match timer through
 * hDataManager.getInstance and hides the opponent stage.
 */
using UnityEngine;

public class StartBlockPad_m : MonoBehaviour {
	public bool bIsMove;
	
	private Transform _transform;
	public GameObject OppStage;
	
	public AudioSource StartSound;

//_____________________________________________
    
    void Start () {
	bIsMove = false;	
	_transform = GetComponent<Transform>();
	
	StartSound = GetComponent<AudioSource>();
	}
	
//_____________________________________________
    
    void Update () {

	if(bIsMove) {
		// 1.5 × 60 degrees per second, so 90°/s, which is about 1.5° per frame at 60 fps.
		_transform.Rotate(new Vector3(1.5f*Time.deltaTime*60f,0,0));
		
		// Stops once the x angle falls in the 11–20° window. The window is 9° wide, far more than
		// a normal frame's step, so the rotation stops inside it.
		if(_transform.rotation.eulerAngles.x <= 20f) {
			if(_transform.rotation.eulerAngles.x >= 11f) {
				bIsMove = false;
				hDataManager.getInstance.bTimeCountStart = true;
				
				OppStage.SetActive(false);
			}
		}
	}
		
    }
}
