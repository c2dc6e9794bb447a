using UnityEngine;
using UnityEngine.UI;

public class DamageSplash : MonoBehaviour {

	public Image[] rf_imgs;

	void OnEnable () {
		for (int i = 0; i < rf_imgs.Length; i++) {
			rf_imgs [i].GetComponent<Image> ().CrossFadeAlpha (0.1f, 3f, true);
		}
		// Fades toward 0.1 alpha over 3 unscaled seconds, but is disabled after 2.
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
