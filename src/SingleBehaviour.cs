using UnityEngine;

/// <summary>
/// A behaviour of which one lives at a time: Instance is the live one, or else a new GameObject named after T holding it.
/// </summary>
public class SingleBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}
}
