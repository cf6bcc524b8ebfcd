/*
 * Chooses the background track for the current stage when the scene loads. Six clips are loaded
 * from Resources, the one matching hDataManager.iStageKind is put on the attached AudioSource, and
 * SoundManager.PlayBGM plays it if sound is enabled.
 */
using UnityEngine;

public class IngameBgm : MonoBehaviour {

    AudioSource _Bgm;

    // Bgm에 저장할 사운드
    AudioClip Stage1_bgm;
    AudioClip Stage2_bgm;
    AudioClip Stage3_bgm;
    AudioClip Stage4_bgm;
    AudioClip Stage5_bgm;
    AudioClip Stage6_bgm;

    void Awake () {
        _Bgm = GetComponent<AudioSource>();

        Stage1_bgm = Resources.Load<AudioClip>("Audio/t1");
        Stage2_bgm = Resources.Load<AudioClip>("Audio/t2");
        Stage3_bgm = Resources.Load<AudioClip>("Audio/t3");
        Stage4_bgm = Resources.Load<AudioClip>("Audio/t4");
        Stage5_bgm = Resources.Load<AudioClip>("Audio/t5");
        Stage6_bgm = Resources.Load<AudioClip>("Audio/t6");


        // 스테이지 전역 변수에 따라 배경음을 다르게 출력한다. 
        if (hDataManager.getInstance.iStageKind == 1)
        {
            _Bgm.clip = Stage1_bgm;
        }
        else if (hDataManager.getInstance.iStageKind == 2)
        {
            _Bgm.clip = Stage2_bgm;
        }
        else if (hDataManager.getInstance.iStageKind == 3)
        {
            _Bgm.clip = Stage3_bgm;
        }
        else if (hDataManager.getInstance.iStageKind == 4)
        {
            _Bgm.clip = Stage4_bgm;
        }
        else if (hDataManager.getInstance.iStageKind == 5)
        {
            _Bgm.clip = Stage5_bgm;
        }
        else if (hDataManager.getInstance.iStageKind == 6)
        {
            _Bgm.clip = Stage6_bgm;
        }
        else {
            _Bgm.clip = Stage1_bgm;
        }

        // With sound off, the clip is still set on the source, but nothing is started here.
        if (hDataManager.getInstance.bIsSound)
        {
            SoundManager.PlayBGM(_Bgm.clip);
        }
    }
	
	void Start () {
		
	}
}
