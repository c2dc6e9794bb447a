/*
 * Holds objects wired by the scene builder and switches every object in ref_gameplay_Buttons off
 * or on together; the other fields are only stored.
 */
using UnityEngine;

public class GP_Buttons_Handler : MonoBehaviour
{
	public GameObject ref_Black_Image;
	public GameObject car_Camera;
	public GameObject PlayerCar;
	public GameObject ref_player_weapon;

	public GameObject[] ref_gameplay_Buttons;

	public void DeactiveAll ()
	{
		foreach (GameObject btn in ref_gameplay_Buttons) {
			btn.SetActive (false);
		}
	}

	public void Active_Shooter ()
	{
		foreach (GameObject btn in ref_gameplay_Buttons) {
			btn.SetActive (true);
		}
	}
}
