/*
 * Per-type singleton that is also kept across scene loads; whichever instance woke last becomes
 * Instance.
 */
using UnityEngine;

public class CustomUnitySingletonPersistent<T> : MonoBehaviour where T : CustomUnitySingletonPersistent<T>
{
	protected static T _instance;

	public static T Instance { get { return _instance; } }

	protected virtual void Awake()
	{
		_instance = (T)this;
		DontDestroyOnLoad(gameObject);
	}
}
