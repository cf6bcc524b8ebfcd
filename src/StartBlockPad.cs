/*
 * Holds a pad still for two seconds, plays the start sound if enabled, then rotates it about X
 * until its angle lies between 11 and 20 degrees, where it sets the shared time-count flag and
 * deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class StartBlockPad : MonoBehaviour {

    public float m_fspeed = 1.3f;

    private int m_iIsMoveState; 
    private Transform m_tTransform;

    private AudioSource StartSound;

	// Use this for initialization
	void Start () {
        m_iIsMoveState = 0;
        m_tTransform = GetComponent<Transform>();

        StartCoroutine(startMove());

        // Fetched after the coroutine starts, which works because the coroutine waits two seconds
        // before using it.
        StartSound = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
        //배가 펴지-----
        if (m_iIsMoveState == -1)
        {
            // About 1.5 degrees per frame at 60 fps, small steps against the 9-degree stopping
            // window.
            m_tTransform.Rotate(new Vector3((1.5f * Time.deltaTime * 60.0f), 0, 0));

            if (m_tTransform.rotation.eulerAngles.x <= 20)
            {
                if (m_tTransform.rotation.eulerAngles.x >= 11)
                {
                    m_iIsMoveState = 0;
                    hDataManager.getInstance.bTimeCountStart = true;
                    gameObject.SetActive(false);
                }
            }
        }
        

	}

    IEnumerator startMove() //출발 2초(흔들림)
    {
        yield return new WaitForSeconds(2);

        if (hDataManager.getInstance.bIsSound)
        {
            StartSound.Play();
        }
        m_iIsMoveState = -1;
    }
}
