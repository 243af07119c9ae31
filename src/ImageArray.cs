using UnityEngine;

namespace Opencoding
{
	public class ImageArray : MonoBehaviour
	{
		public GameObject[] images;

		/// <summary>
		/// Shows the image at this index and hides the others.
		/// </summary>
		public int index
		{
			set
			{
				for (int i = 0; i < images.Length; i++)
				{
					images[i].SetActive(i == value);
				}
			}
		}
	}
}
