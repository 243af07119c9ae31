/*
 * Holds countdown UI references and clears the timer text whenever it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using Opencoding;

public class ProgressBar : MonoBehaviour
{
	public GameObject countDownObject;
	public Slider progressBar;
	public Text timerLabel;
	
	void OnEnable()
	{
		timerLabel.text = string.Empty;
	}
}
