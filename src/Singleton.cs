using UnityEngine;

/// <summary>
/// Instance is the component of type T in the current scene, or null when there is none; it is
/// looked up again once the scene that held it is gone.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
				instance = (T)FindObjectOfType(typeof(T));
			return instance;
		}
	}
}
