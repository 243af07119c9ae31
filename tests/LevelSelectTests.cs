/*
 * Tests the title screen's level buttons on the Scenes tree, with the level select opened as the
 * base panel before each test. Buttons are addressed by flat index, so button 9 is the second of
 * pack 1. GlobalAdManager calls back at once, so videoReady alone decides whether a locked level
 * unlocks.
 */
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests
{
	Scenes scenes = new Scenes();
	PersistentObjectData save;
	GlobalAdManager ads = PersistentLocalSingleton<GlobalAdManager>.Instance;

	public LevelSelectTests()
	{
		save = scenes.data.persistentObject;
		ads.videoReady = true;
		scenes.ui.changeScreen(ScreenName.Titlescreen, scenes.ui.levelSelect);
	}

	void click(int level)
	{
		scenes.button(level).GetComponent<Button>().onClick.Invoke();
	}

	[Fact]
	public void OpeningBindsTheButtonsAcrossThePacks()
	{
		save.starsLevels[0] = 2;
		// Reopened after the stars are set, so the buttons show them.
		scenes.ui.changeScreen(ScreenName.Titlescreen, scenes.ui.levelSelect);
		LevelButton first = scenes.button(0), ninth = scenes.button(8);
		// Titles count from 1; index 8 is the first button of pack 1 and still locked.
		Assert.Equal(("01", "09"), (first.title.text, ninth.title.text));
		Assert.True(first.free[0].activeSelf && !first.locked[0].activeSelf);
		Assert.True(ninth.locked[0].activeSelf && !ninth.free[0].activeSelf);
		Assert.Equal(2, Scenes.starsLit(first));

		first.gameObject.SendMessage("Update");
		ninth.gameObject.SendMessage("Update");
		// The unlock button is set on Update: hidden for a free level, and shown for a locked one
		// only while a video is ready.
		Assert.False(first.unlockButton.activeSelf);
		Assert.True(ninth.unlockButton.activeSelf);
		ads.videoReady = false;
		ninth.gameObject.SendMessage("Update");
		Assert.False(ninth.unlockButton.activeSelf);
	}

	[Fact]
	public void ClickingAFreeLevelGoesToTheGarage()
	{
		save.unlockLevels[10] = true;
		click(10);
		Assert.Equal((1, 2), (scenes.data.currentPack, scenes.data.currentLevel));
		Assert.Equal(ScreenName.Garage, scenes.ui.currentScreen);
	}

	[Fact]
	public void ClickingALockedLevelUnlocksItThroughAVideo()
	{
		save.starsLevels[9] = 3;
		ads.videoReady = false;
		click(9);
		// With no video the click changes nothing, and the stars are kept.
		Assert.False(save.unlockLevels[9]);
		Assert.Equal(3, save.starsLevels[9]);

		ads.videoReady = true;
		click(9);
		Assert.True(save.unlockLevels[9]);
		// With a video the level unlocks and its stars are cleared, but the screen does not
		// change.
		Assert.Equal(0, save.starsLevels[9]);
		Assert.Equal(ScreenName.Titlescreen, scenes.ui.currentScreen);
		scenes.button(9).gameObject.SendMessage("Update");
		Assert.True(scenes.button(9).free[0].activeSelf);
	}

	[Fact]
	public void SetLastLevelGoesToTheHighestUnlocked()
	{
		save.unlockLevels[12] = true;
		scenes.levelSelect.SetLastLevel();
		// Index 12 is pack 1, slot 4, and opening it goes to the garage.
		Assert.Equal((1, 4), (scenes.data.currentPack, scenes.data.currentLevel));
		Assert.Equal(ScreenName.Garage, scenes.ui.currentScreen);
	}
}
