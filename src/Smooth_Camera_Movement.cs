/*
 * Turns the object it is on from touch drags. Each frame, Update reads a drag direction from a
 * touch area, flips its y, scales it by TouchSensMult and passes it to Aim. Aim adds it to the
 * stored yaw and pitch, clamps both, and writes them as local Euler angles.
 */
using UnityEngine;
using UnityEngine.UI;
public class Smooth_Camera_Movement : MonoBehaviour {

	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	public float minimumX = -360F;
	public float maximumX = 360F;
	public float minimumY = -60F;
	public float maximumY = 60F;
	
	float rotationY = 0F;
	float rotationX = 0F;
	
	Vector2 mouseDirection;
	
	public TouchScreenVal touchAim;
	public float TouchSensMult = 0.05f;
	float scwidth;
	float scheight;
	
	public GameObject sliderObj;
	void Start(){
		if (Application.isEditor) {
			sensitivityX = 15F;
			sensitivityY = 15F;
		}
		
		scwidth = Screen.width; 
		scheight = Screen.height;
		// The touch area spans 0.7 of the screen width from the left edge: on a 1000-pixel screen,
		// 500 + 200 = 700.
		scwidth = scwidth / 2 + ((scwidth / 5f));
		
		touchAim = new TouchScreenVal(new Rect(0, 0, scwidth, scheight), TouchPosition.TopLeft);
		
	}
	public void Aim(Vector2 direction)
	{
		mouseDirection = direction;
		
		if (!Application.isEditor) {
			// Outside the editor, both axes take the slider's current value on every call, so the
			// values set in Start apply only in the editor.
			sensitivityX = sliderObj.GetComponent<Slider> ().value;
		}
		rotationX += mouseDirection.x * sensitivityX;
		rotationX = Mathf.Clamp (rotationX, minimumX, maximumX);
		if (!Application.isEditor) {
			sensitivityY = sliderObj.GetComponent<Slider> ().value;
		}
		rotationY += mouseDirection.y * sensitivityY;
		rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
		
		transform.localEulerAngles = new Vector3 (-rotationY, rotationX, 0);
	}

	void Update()
	{
		Vector2 mouseDirectionOld = touchAim.OnDragDirection (true);
		Aim(new Vector2(mouseDirectionOld.x, -mouseDirectionOld.y)*TouchSensMult);
	}
	void OnGUI(){
		touchAim.Draw (); 
	}
}
