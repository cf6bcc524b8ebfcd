/*
 * Shows the fifth dash-separated segment of the stored uuid once at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardText : MonoBehaviour
{
	Text text;
	// Use this for initialization
	void Start ()
	{
		text = GetComponent<Text>();
		string uuid = hDataManager.getInstance.uuid;

		// An empty or one-character uuid leaves the Text unchanged.
		if(uuid.Length > 1)
		{
			string[] uuidParts = uuid.Split('-');
			// For a UUID in the usual 8-4-4-4-12 form, this is the last 12-character group.
			text.text = uuidParts[4];
		}
	}
}
