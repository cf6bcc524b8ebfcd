/*
 * Sends a multigame message with zero arguments once on creation. Its setters write prefixed text
 * into the ID and nation labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiWaitingRoom : MonoBehaviour {

	public GameObject MyIdText;
	public GameObject MyNationText;
	public GameObject OppIdText;
	public GameObject OppNationText;

	public Image MyIcon;


	// Use this for initialization
	void Awake () {
		hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MULTIGAME, 0, 0 );
	}
	
	void Start () {
	
	}

	void Update () {
		
	}

	//TestText
	public void MyIdChange(string str){
		MyIdText.GetComponent<Text> ().text = "MyID : " + str;
	}

	public void MyNationChange(string str){
		MyNationText.GetComponent<Text> ().text = "MyNation : " + str;
	}

}
