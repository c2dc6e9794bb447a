using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Image_Fader : MonoBehaviour {

	public float fade_duration;

	public Sprite[] ref_imgs;
	private int sprite_Index=0;

	/// <summary>
	/// Each enable shows the next sprite, wrapping after the last, then fades it out from full alpha.
	/// </summary>
	void OnEnable () {
		GetComponent<Image> ().sprite = ref_imgs [sprite_Index];
		sprite_Index++;
		if (sprite_Index >= ref_imgs.Length) {
			sprite_Index = 0;
		}
		StartCoroutine ("DamgeFade");
	}

	IEnumerator DamgeFade()
	{
		GetComponent<Image> ().CrossFadeAlpha (1, 0, false);
		GetComponent<Image> ().CrossFadeAlpha (0, fade_duration, false);
		yield return new WaitForSeconds (fade_duration);
		gameObject.SetActive (false);
	}
}
