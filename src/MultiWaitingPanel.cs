/*
 * Shows or hides the cancel button and, in AI mode, reports a matching failure to the native side
 * after eight seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MultiWaitingPanel : MonoBehaviour {

	public GameObject _cancelBt;
	
	public void activeChange(bool bActive){

		_cancelBt.gameObject.SetActive (bActive);
	}

	public void AIModeMulti(){
		StartCoroutine ("AIStartGame");
	}

	IEnumerator AIStartGame(){
		
		yield return new WaitForSeconds(8f);
		hNetworkMessage.getInstance.NativeMatchingFail ("abc");
	
	}
}
