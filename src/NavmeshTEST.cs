/*
 * Makes the agent wander: from 3 seconds in and every 4 seconds after, it picks a random NavMesh
 * point within range and heads there if it has no path, while Update plays walk or idle depending
 * on whether a path exists.
 */
using UnityEngine;

using System;
public class NavmeshTEST : MonoBehaviour
{


	Vector3 ref_valid_POS;
	NavMeshAgent ref_agent;
	int counter;
	int success_Counter;

	public float range = 30.0f;
	bool isSearching = true;
	// Use this for initialization
	void Start () {
		ref_agent = GetComponent<NavMeshAgent> ();
		InvokeRepeating ("finD_A_WAY", 3f, 4f);
	}
	/// <summary>
	/// Makes up to 20 tries; each snaps a random point in the sphere to the NavMesh within 4 units,
	/// and the first hit is also stored in ref_valid_POS.
	/// </summary>
	bool RandomPoint(Vector3 center, float range, out Vector3 result) {
		for (int i = 0; i < 20; ++i) {
			Vector3 randomPoint = center + UnityEngine.Random.insideUnitSphere * range;
			NavMeshHit hit;
			if (NavMesh.SamplePosition (randomPoint, out hit, 4f, NavMesh.AllAreas)) {
				result = hit.position;
				ref_valid_POS = result;
				return true;
			}
		}
		result = Vector3.zero;
		return false;
	}
	void finD_A_WAY(){
		Vector3 point;
		if (RandomPoint (transform.position, range, out point)) {
			if (!ref_agent.hasPath) {
				ref_agent.SetDestination (ref_valid_POS);
			}
		} 

	}
	// Update is called once per frame
	void Update () {
		if (ref_agent.hasPath) {
			ref_agent.SetDestination (ref_valid_POS);
			gameObject.GetComponent<Animation> ().Play ("walk");
		} else {
			gameObject.GetComponent<Animation> ().Play ("idle");
		}
	}




}
