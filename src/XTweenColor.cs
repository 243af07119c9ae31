/*
 * Plain colour holder; in the gradient test it takes the place of white as the top colour.
 */
using UnityEngine;

public class XTweenColor : MonoBehaviour
{
	public Color value;
}
