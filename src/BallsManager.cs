/*
 * Keeps one shared BallsManager, found in the scene or created on demand, and clears its catch
 * flag at Start.
 */
using UnityEngine;

public class BallsManager : MonoBehaviour
{

	private static BallsManager _instance = null;
	public bool _isCatch;
	public static BallsManager Instance
	{
		get{
			if(_instance == null)
				_instance = FindObjectOfType<BallsManager>();
			// Reached only when no active BallsManager exists in the scene.
			if(_instance == null)
			{
				_instance = 
					new GameObject("BallsManager")
						.AddComponent<BallsManager>();

			}
			return _instance;
		}

	}
	
	void Start()
	{
		_isCatch = false;
	}

}
