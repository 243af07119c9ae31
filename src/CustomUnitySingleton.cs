/*
 * Per-type singleton: whichever instance woke last becomes Instance.
 */
using UnityEngine;

public class CustomUnitySingleton<T> : MonoBehaviour where T : CustomUnitySingleton<T>
{
	public static T Instance { get; private set; }

	protected virtual void Awake()
	{
		Instance = (T)this;
	}
}
