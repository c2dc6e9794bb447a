/*
 * Keeps the player's hit-point transform and the score references; get_Player_hit_PT returns the
 * transform as set, and enemie_Died only logs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scene_Controller : MonoBehaviour
{
	public Transform ref_Player_hit_PT;

	public int ref_adding_Die_Enemies;
	public int ref_gameplay_score;
	public GameObject animated_score;
	public Text static_score;

	public Transform get_Player_hit_PT ()
	{
		return ref_Player_hit_PT;
	}

	public void enemie_Died ()
	{
		Debug.Log ("Enemy died");
	}
}
