/*
 * Plays the cage-hit clip once through the AudioSource on its own object.
 */
using UnityEngine;

public class Sound_Controller : MonoBehaviour
{
	public AudioClip ref_cage_HIT;

	public void cage_HITSound ()
	{
		GetComponent<AudioSource> ().PlayOneShot (ref_cage_HIT);
	}
}
