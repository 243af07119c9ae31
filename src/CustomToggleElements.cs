/*
 * Write-only switch: true shows the on elements and hides the off ones, false does the reverse.
 */
using UnityEngine;

namespace Opencoding
{
	public class CustomToggleElements : MonoBehaviour
	{
		public GameObject[] onElements;
		public GameObject[] offElements;

		public bool value
		{
			set
			{
				Utils.SetActive(onElements, value);
				Utils.SetActive(offElements, !value);
			}
		}
	}
}
