/*
 * Builds the object tree that the example and the tests run against: persistent managers, a
 * title-screen level select holding packs of level buttons, and the game scene's hud with its
 * panels. AddComponent sends Awake at once, so each singleton registers as soon as its component
 * is added. Buttons are found again by their position, pack then slot, so button() depends on the
 * order in which they are built here.
 */
using UnityEngine;
using UnityEngine.UI;
using Opencoding;

/// <summary>
/// What the game's scenes hold, built and wired as Unity would from them. An object whose component
/// reads its fields in OnEnable is built inactive and wired before anything makes it active.
/// </summary>
public class Scenes
{
	public DataManager data;
	public UserInterface ui;
	public LevelSelect levelSelect;
	public GameHud hud;

	public Scenes()
	{
		// The persistent managers.
		GameObject managers = new GameObject();
		data = managers.AddComponent<DataManager>();
		managers.AddComponent<LocalDataManager>();
		managers.AddComponent<AnalyticsManager>();
		ui = managers.AddComponent<UserInterface>();
		// Both start inactive, so nothing on them runs OnEnable until a screen change activates
		// them.
		ui.storePanel = make(null, false);
		ui.levelSelect = make(null, false);

		// The title screen's level select: 3 packs of 8 level buttons.
		levelSelect = ui.levelSelect.AddComponent<LevelSelect>();
		levelSelect.packsTable = make(ui.levelSelect).AddComponent<UIDynamicTable>();
		// All global packs are built, even those that the current update level does not make
		// available.
		for (int i = 0; i < DataManager.globalMaxPacks; i++)
		{
			GameObject pack = make(levelSelect.packsTable.gameObject);
			pack.AddComponent<UIDynamicTable>();
			for (int j = 0; j < DataManager.levelsPerPack; j++)
			{
				levelButton(pack);
			}
		}

		// The game scene.
		new GameObject().AddComponent<GameController>();
		// The hud starts inactive; its OnEnable runs only when the example or a test activates it,
		// after every panel below is wired.
		GameObject hudObject = make(null, false);
		hud = hudObject.AddComponent<GameHud>();
		hud.hudPanel = make(hudObject, false);
		ProgressBar bar = hud.hudPanel.AddComponent<ProgressBar>();
		bar.timerLabel = make(hud.hudPanel).AddComponent<Text>();
		bar.progressBar = make(hud.hudPanel).AddComponent<Slider>();
		bar.countDownObject = make(hud.hudPanel);
		hud.tutorialPanel = make(hudObject);
		hud.hitContinuePanel = make(hudObject);
		hud.failPanel = make(hudObject);
		hud.failPanel.AddComponent<FailPanel>();
		hud.completePanel = make(hudObject);
		// A root object, not under the hud, that still follows the hud's activation.
		hud.gameContainer = make(null, false);
	}

	public LevelButton button(int level)
	{
		// Flat index to pack and slot: level 10 gives child 10 / 8 = 1, then slot 10 % 8 = 2.
		return levelSelect.packsTable.transform.GetChild(level / DataManager.levelsPerPack).GetChild(level % DataManager.levelsPerPack).GetComponent<LevelButton>();
	}

	public static int starsLit(LevelButton button)
	{
		int lit = 0;
		foreach (GameObject star in button.stars)
		{
			// A star counts as lit when its first on-element is active.
			if (star.GetComponent<CustomToggleElements>().onElements[0].activeSelf) lit++;
		}
		return lit;
	}

	public static GameObject make(GameObject parent, bool active = true)
	{
		GameObject o = new GameObject();
		// This runs before any component exists, so switching off sends OnDisable to no one.
		o.SetActive(active);
		if (parent != null) o.transform.SetParent(parent.transform);
		return o;
	}

	static void levelButton(GameObject pack)
	{
		GameObject o = make(pack);
		// Button goes first: a script that subscribes to onClick in Awake, as BaseUIButtonScript
		// does, needs it already there.
		o.AddComponent<Button>();
		LevelButton b = o.AddComponent<LevelButton>();
		b.title = make(o).AddComponent<Text>();
		b.locked = new[] { make(o) };
		b.free = new[] { make(o) };
		b.stars = new GameObject[3];
		for (int k = 0; k < 3; k++)
		{
			b.stars[k] = make(o);
			CustomToggleElements star = b.stars[k].AddComponent<CustomToggleElements>();
			// Each star gets one on-element and one off-element, which is what starsLit reads.
			star.onElements = new[] { make(b.stars[k]) };
			star.offElements = new[] { make(b.stars[k]) };
		}
		b.unlockButton = make(o);
	}
}
