using System.Collections.Generic;
using UnityEngine;

namespace Opencoding
{
	public class UIDynamicTable : MonoBehaviour
	{
		public List<GameObject> elementsList = new List<GameObject>();

		/// <summary>
		/// Shows the first number children, in order in elementsList, and hides the rest.
		/// </summary>
		public int number
		{
			set
			{
				elementsList.Clear();
				for (int i = 0; i < transform.childCount; i++)
				{
					GameObject element = transform.GetChild(i).gameObject;
					element.SetActive(i < value);
					if (i < value)
					{
						elementsList.Add(element);
					}
				}
			}
		}
	}
}
