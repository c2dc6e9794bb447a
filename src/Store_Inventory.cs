using UnityEngine;

public class Store_Inventory : MonoBehaviour
{
	/// <summary>
	/// Credits gold to the total kept in PlayerPrefs under "Total_Gold".
	/// </summary>
	public void Set_Total_Gold (int gold)
	{
		PlayerPrefs.SetInt ("Total_Gold", PlayerPrefs.GetInt ("Total_Gold", 0) + gold);
	}
}
