using UnityEngine;

/// <summary>
/// The one T in the scene, found when first asked for, and again once a reloaded scene has destroyed it.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get {
			if (instance == null) {
				instance = FindObjectOfType<T> ();
			}
			return instance;
		}
	}
}
