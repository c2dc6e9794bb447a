/*
 * From 3 seconds in and every 6 seconds after, blends into fly, then plays idleBranch1 2.5 seconds
 * later.
 */
using UnityEngine;

public class Owl_AI_Menu : MonoBehaviour
{

	void Start () {
		InvokeRepeating ("PlayAnim", 3f, 6f);
	}

	void PlayAnim () {

		GetComponent<Animation> ().Blend ("fly");
		Invoke ("Idle", 2.5f);
	}

	void Idle() {
				GetComponent<Animation> ().Play ("idleBranch1");
	}

	void Update () {
	}
}
