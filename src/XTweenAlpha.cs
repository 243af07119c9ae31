/*
 * Plain alpha holder; in the gradient test, 0.5 turns the painted alpha 255 into 128.
 */
using UnityEngine;

public class XTweenAlpha : MonoBehaviour
{
	public float value;
}
