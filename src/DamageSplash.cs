using UnityEngine;
using UnityEngine.UI;

public class DamageSplash : MonoBehaviour {

	public Image[] rf_imgs;

	void OnEnable () {
		for (int i = 0; i < rf_imgs.Length; i++) {
			rf_imgs [i].GetComponent<Image> ().CrossFadeAlpha (1f, 0f, true);
			rf_imgs [i].GetComponent<Image> ().CrossFadeAlpha (0.1f, 3f, true);
		}
		// Starts from full alpha and fades toward 0.1 over 3 unscaled seconds, but is disabled after 2.
		Invoke ("DisableMe", 2f);
	}
	
	
	void Start () {
	
	}
	
    
	void Update () {
	
	}

	void DisableMe (){
		gameObject.SetActive (false);
	}
}
