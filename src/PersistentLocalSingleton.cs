/*
 * Lazily creates one T on a new object kept across loads, the first time Instance is read.
 */
using UnityEngine;

public static class PersistentLocalSingleton<T> where T : MonoBehaviour, new()
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject holder = new GameObject();
				Object.DontDestroyOnLoad(holder);
				instance = holder.AddComponent<T>();
			}
			return instance;
		}
	}
}
