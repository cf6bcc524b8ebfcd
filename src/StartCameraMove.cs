/*
 * Plays the stage music, then flies the intro camera rig back, down and sideways until it reaches
 * the start point. There it sets StartBlockPad_m.bIsMove, which starts the pad tilt and its sound,
 * and holds still. actionKind holds which step of the move is running.
 */
using UnityEngine;

public class StartCameraMove : MonoBehaviour {
	private bool isLeft;
	private Transform _transform;
	private int actionKind;
	
	public GameObject _camera;
	
	private bool isStart = true;
	
	private AudioSource _Audio;
	private AudioClip _bgm;
	
//_____________________________________________
    
	void Awake () {
	_transform = GetComponent<Transform>();
	actionKind = 1;
	_Audio = GetComponent<AudioSource>();
	
	// Stage kinds 1–6 pick their own track, and any other value falls back to the first.
	if(hDataManager.getInstance.iStageKind == 1) {
		_bgm = Resources.Load<AudioClip>("Audio/t1");
	}
	else if(hDataManager.getInstance.iStageKind == 2) {
		_bgm = Resources.Load<AudioClip>("Audio/t2");
	}
	else if(hDataManager.getInstance.iStageKind == 3) {
		_bgm = Resources.Load<AudioClip>("Audio/t3");
	}
	else if(hDataManager.getInstance.iStageKind == 4) {
		_bgm = Resources.Load<AudioClip>("Audio/t4");
	}
	else if(hDataManager.getInstance.iStageKind == 5) {
		_bgm = Resources.Load<AudioClip>("Audio/t5");
	}
	else if(hDataManager.getInstance.iStageKind == 6) {
		_bgm = Resources.Load<AudioClip>("Audio/t6");
	}
	else {
		_bgm = Resources.Load<AudioClip>("Audio/t1");
	}
	
	_Audio.clip = _bgm;
	
	// The clip is assigned either way; only playback through SoundManager depends on the sound
	// setting.
	if(hDataManager.getInstance.bIsSound) {
		SoundManager.PlayBGM(_Audio.clip);		
	}
	
		
	}
	
//_____________________________________________
    
    void Start () {
	isStart = true;
    }
    
//_____________________________________________
    
    
    void Update () {
	// isStart is never cleared, so this runs every frame; once actionKind is 2 the call does
	// nothing.
	if(isStart) {
		StartingCameraMove();
	}
    }
    
    
    void StartingCameraMove() {
	switch(actionKind) {
	case 1 : {
		// Per second the rig moves 6.44 back, 5.37 down and 7.96 sideways, while the child camera
		// pitches at 15.1°/s.
		_transform.Translate(-_transform.forward*Time.deltaTime*6.44f, Space.Self);
		_transform.Translate(-_transform.up*Time.deltaTime*5.37f, Space.Self);
		if(isLeft) {
			_transform.Translate(-_transform.right*Time.deltaTime*7.96f, Space.Self);
		}
		else {
			_transform.Translate(_transform.right*Time.deltaTime*7.96f, Space.Self);
		}
		
		// isLeft starts false and is only ever set true, so the rig drifts right until local x
		// reaches 7.96 and then drifts left for the rest of the move.
		if(_transform.localPosition.x >= 7.96f && !(isLeft)) {
			isLeft = true;
		}
		
		_camera.transform.Rotate(new Vector3(-15.1f*Time.deltaTime ,0 ,0));
		
		// Passing local z 0 ends the move: the rig snaps to world (0, 0.1, 0), and the pad found
		// in the scene starts tilting.
		if(_transform.localPosition.z <= 0f) {
			_transform.position = new Vector3(0 ,0.1f ,0);
			FindObjectOfType<StartBlockPad_m>().bIsMove = true;
			
			if(hDataManager.getInstance.bIsSound) {
				FindObjectOfType<StartBlockPad_m>().StartSound.Play();
			}
			
			// Case 2 is a no-op, so the rig stays at the snapped position.
			actionKind = 2;
		}
		break;
	}
	case 2 : {
		break;
	}
	}
	
    }
}
