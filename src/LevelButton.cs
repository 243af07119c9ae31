/*
 * Level-select button that shows a two-digit level number, locked or free objects and earned
 * stars, and hands its level index to the stored callback on click.
 */
using UnityEngine;
using Opencoding;
using UnityEngine.UI;
using System;

public class LevelButton : BaseUIButtonScript
{
	public Text title;
	public GameObject[] locked;
	public GameObject[] free;
	public GameObject[] stars;
	public GameObject unlockButton;

	private Action<int> clickAction;
	private int index;

	bool isFree { get { return DataManager.Instance.isLevelActive(index); } }

	public void setButton(int pIndex, Action<int> pClickAction)
	{
		index = pIndex;
		clickAction = pClickAction;

		title.text = (index + 1).ToString("00");

		Utils.SetActive(free, isFree);
		Utils.SetActive(locked, !isFree);

		for (int i = 0; i < stars.Length; i++)
		{
			// Star i lights when i is below the stored count, so a level with 2 stars lights stars
			// 0 and 1.
			stars[i].GetComponent<CustomToggleElements>().value = i < DataManager.Instance.persistentObject.starsLevels[index];
		}
	}

	void Update()
	{
		// Lock state and the unlock button are refreshed every frame, so they follow unlocks and
		// video availability without another setButton call.
		Utils.SetActive(free, isFree);
		Utils.SetActive(locked, !isFree);

		unlockButton.SetActive(!isFree && PersistentLocalSingleton<GlobalAdManager>.Instance.hasVideo());
	}

	protected override void OnClick()
	{
		if (clickAction != null)
		{
			clickAction(index);
		}
	}
}
