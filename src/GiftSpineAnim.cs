using UnityEngine;
using Spine.Unity;

/// <summary>
/// Once the gift-opening animation finishes, shows the reward popup and hides itself. It resets the
/// skeleton so the next enable plays from the start.
/// </summary>
public class GiftSpineAnim : MonoBehaviour
{
	SkeletonGraphic _anim;
	public GameObject _rewardPopup;
	// Use this for initialization
	void Awake()
	{
		_anim = GetComponent<SkeletonGraphic>();
	}

	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(_anim.AnimationState.bIsFinish)
		{
			_rewardPopup.SetActive(true);
			gameObject.SetActive(false);
			// Re-initialized after deactivation so the finish flag does not fire again on the next
			// enable.
			_anim.Initialize(true);
		}
	}
}
