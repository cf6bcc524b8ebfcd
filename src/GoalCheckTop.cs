/*
 * When a collider tagged Ball enters this trigger at the top of the goal, it passes that collider
 * to the GoalInCheck in its children and shakes the net with a random animation.
 */
using UnityEngine;

public class GoalCheckTop : MonoBehaviour {

	public GameObject Net;

	void Start () {
	
	}
	
	void Update () {
	
	}

	// 골이 들어왔을때 네트를 흔들기
	void OnTriggerEnter(Collider collider)
	{

		if (collider.tag == "Ball")
		{
			GoalInCheck goalInCheck = GetComponentInChildren<GoalInCheck>();
			goalInCheck.ExpectedCollider(collider);

			// If a motion is already set, IsDouble is raised and one of Motion1 to Motion3 plays
			// at once; otherwise a random MotionKind from 1 to 3 is set, since Random.Range(1, 4)
			// never returns 4.
			if (Net.GetComponent<Animator>().GetInteger("MotionKind") != 0)
			{
				Net.GetComponent<Animator>().SetBool("IsDouble", true);
				switch (UnityEngine.Random.Range(1, 4))
				{
				case 1:
					Net.GetComponent<Animator>().Play("Motion1");
					break;
				case 2:
					Net.GetComponent<Animator>().Play("Motion2");
					break;
				case 3:
					Net.GetComponent<Animator>().Play("Motion3");
					break;
				}

			}
			else
			{
				Net.GetComponent<Animator>().SetBool("IsDouble", false);
				Net.GetComponent<Animator>().SetInteger("MotionKind", UnityEngine.Random.Range(1, 4));
			}

		}
	}
}
