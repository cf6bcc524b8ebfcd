/*
 * Holds references to four button objects set in the Inspector, with an empty Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class IOSBtDelete : MonoBehaviour
{
	public GameObject _googleSlideBt;
	public GameObject _quitBt;
	public GameObject _slideShareBt;
	public GameObject _topShareBt;

	void Awake()
	{
	}
}
