/*
 * Plays a roar with its sound two seconds after start and every eight seconds after, then returns
 * to idle 3.3 seconds later.
 */
using UnityEngine;

public class Enemy_AI1 : MonoBehaviour
{
	public  AudioClip ref_attack_sound;
	void Start()
	{
		InvokeRepeating("Attack", 2, 8);
	}

	void Attack()
	{
		GetComponent<Animation>().Blend("2LegsRoar");
		GetComponent<AudioSource>().PlayOneShot(ref_attack_sound);
		Invoke("Idle", 3.3f);
	}

	void Idle()
	{
		GetComponent<AudioSource>().Stop();
		GetComponent<Animation>().Play("idle");
	}
}
