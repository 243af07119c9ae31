/*
 * A panel component whose enable handler takes no action.
 */
using UnityEngine;

public class FailPanel : MonoBehaviour {

	void OnEnable()
	{
	}
}
