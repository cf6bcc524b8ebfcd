/*
 * Shows the icon saved as a PNG in persistent data, or hides itself if the file is absent.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class MyIcon : MonoBehaviour {

	public GameObject myName;

	// Use this for initialization
	void Awake () {

		Texture2D IconTexture = null;

		string path = Application.persistentDataPath + "/myIconTxt" + ".png";

		if (File.Exists (path)) {
			byte[] fileData;
			fileData = File.ReadAllBytes (path);
			// LoadImage replaces the 130×130 size with the decoded image's size. If decoding
			// fails, the object stays active with its existing sprite.
			IconTexture = new Texture2D (130, 130);

			if (IconTexture.LoadImage (fileData)) {
				GetComponent<Image> ().sprite	= Sprite.Create (IconTexture, new Rect (0, 0,  IconTexture.width, IconTexture.height), new Vector2 (0.5f, 0.5f));
			}
		} else {
			gameObject.SetActive (false);
		}
	}

	void Start () {

	
	}


}
