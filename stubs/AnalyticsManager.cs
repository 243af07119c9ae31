// Stand-in for the analytics service: each event is only logged.
using UnityEngine;

public class AnalyticsManager : CustomUnitySingletonPersistent<AnalyticsManager>
{
	public void levelEvent(string name, int value = -1)
	{
		Debug.Log("analytics: " + name + " " + value);
	}
}
