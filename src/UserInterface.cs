using System;
using System.Collections.Generic;
using UnityEngine;

public enum ScreenName { Titlescreen, Garage }

/// <summary>
/// Open panels form a stack over a base panel; the top one is the active panel.
/// </summary>
public class UserInterface : CustomUnitySingletonPersistent<UserInterface>
{
	public GameObject storePanel;
	public GameObject levelSelect;

	internal ScreenName currentScreen;

	private List<GameObject> panels = new List<GameObject>();
	private bool panelEnabled = true;

	public void setBasePanel(GameObject panel)
	{
		foreach (GameObject p in panels)
		{
			p.SetActive(false);
		}
		panels.Clear();
		if (panel != null)
		{
			goToPanel(panel);
		}
	}

	public void setNewBasePanel(GameObject panel, Action onShown = null)
	{
		setBasePanel(panel);
		if (onShown != null)
		{
			onShown();
		}
	}

	public void goToPanel(GameObject panel)
	{
		panels.Add(panel);
		panel.SetActive(true);
	}

	public bool isPanelActive(GameObject panel)
	{
		return panelEnabled && panels.Count > 0 && panels[panels.Count-1] == panel;
	}

	public void setPanelEnabled(bool value = true)
	{
		panelEnabled = value;
	}

	/// <summary>
	/// No scene is loaded here; panels stay disabled until the new screen enables them.
	/// </summary>
	public void changeScreen(ScreenName screen, GameObject panel = null, Action onShown = null)
	{
		setPanelEnabled(false);
		currentScreen = screen;
		setNewBasePanel(panel, onShown);
	}
}
