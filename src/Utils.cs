using UnityEngine;

namespace Opencoding
{
	public static class Utils
	{
		public static void SetActive(GameObject[] objects, bool value)
		{
			foreach (GameObject o in objects)
			{
				o.SetActive(value);
			}
		}

		/// <summary>
		/// No animation runs: forward shows the target, backward hides it.
		/// </summary>
		public static void playTween(GameObject target, bool forward)
		{
			target.SetActive(forward);
		}
	}
}
