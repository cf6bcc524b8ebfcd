/*
 * Shows the terms screen, where two checkboxes toggle independently and each toggle restarts a
 * polling coroutine. Once both are ticked, the coroutine records agreement in hDataManager and
 * saves it. It then loads either the GDPR scene or the main menu, depending on GdprManager's
 * flags. The Back key quits the app only while agreement is incomplete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AgreeScene : MonoBehaviour
{
    /// <summary>
    /// Both flags start false, so each checkmark image is hidden until its first toggle.
    /// </summary>
    private bool _agreeUse;
    private bool _agreeInfo;

    [SerializeField]
    private Image _imgAgreeUse;

    [SerializeField]
    private Image _imgAgreeInfo;


    public void agreeUse()
    {
        _agreeUse = !_agreeUse;
        _imgAgreeUse.enabled = _agreeUse;

        // Stopping by name before starting keeps at most one checker running and restarts its
        // one-second wait after every tap.
        StopCoroutine("checkAgree");
        StartCoroutine("checkAgree");
    }

    public void agreeInfo()
    {
        _agreeInfo = !_agreeInfo;
        _imgAgreeInfo.enabled = _agreeInfo;

        StopCoroutine("checkAgree");
        StartCoroutine("checkAgree");
    }
    
    IEnumerator checkAgree()
    {
        while (true)
        {
            yield return new WaitForSeconds(1.0f);

            // Both flags must still be true when the wait ends, so unticking a box within that
            // second cancels the move on.
            if (_agreeUse && _agreeInfo)
            {
                hDataManager.getInstance.bIsAgree = true;
                hDataManager.getInstance.SaveData();
                bool _tempViewtype = MoreManager.Instance.isMoreViewOk();

                // Either GDPR flag sends the player to the GDPR scene; only when both are false is
                // bIsCross cleared and the main menu loaded. In single mode, LoadScene unloads
                // this scene and with it this coroutine.
                if (GdprManager.Instance.isGdprIpChecking)
                {
                    SceneManager.LoadScene((int)SCENENUM.Scene_Gdpr);
                }
                else if (GdprManager.Instance.isGdprPopOn)
                {
                    SceneManager.LoadScene((int)SCENENUM.Scene_Gdpr);
                }
                else
                {
                    hDataManager.getInstance.bIsCross = false;
                    SceneManager.LoadScene((int)SCENENUM.Scene_MainMenu);
                }
            }
        }
    }

	// Update is called once per frame
	void Update ()
    {
		// When both boxes are ticked, Escape is ignored, because the coroutine is about to leave
		// the scene.
		if(_agreeUse & _agreeInfo == true)
        {

        }
        else
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                Application.Quit();
            }
        }
	}
}
