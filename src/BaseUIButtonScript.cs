/*
 * Base for button scripts: at Awake it links OnClick to a Button, which must already exist on the
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Opencoding
{
	public class BaseUIButtonScript : MonoBehaviour
	{
		protected virtual void Awake()
		{
			GetComponent<Button>().onClick.AddListener(OnClick);
		}

		protected virtual void OnClick()
		{
		}
	}
}
