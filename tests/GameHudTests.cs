/*
 * Tests GameHud's panels and states on the full Scenes tree, built anew for each test. Each state
 * is read after Update has been sent by hand, as the engine would send it each frame.
 */
using System;
using Xunit;
using State = GameHud.GameState;

public class GameHudTests
{
	Scenes scenes = new Scenes();
	GameHud hud;
	UserInterface ui;

	public GameHudTests()
	{
		hud = scenes.hud;
		ui = scenes.ui;
		// The ad manager is a static singleton shared by all tests, and another test turns
		// videoReady off, so it is set back here.
		PersistentLocalSingleton<GlobalAdManager>.Instance.videoReady = true;
	}

	void frame(State expected)
	{
		hud.gameObject.SendMessage("Update");
		Assert.Equal(expected, hud.currentState);
	}

	[Fact]
	public void EnteringAndLeavingALevel()
	{
		ProgressBar bar = hud.hudPanel.GetComponent<ProgressBar>();
		// A non-empty label, so the test can see it cleared on enable.
		bar.timerLabel.text = "0:10";
		hud.gameObject.SetActive(true);
		Assert.True(ui.isPanelActive(hud.hudPanel) && hud.hudPanel.activeSelf);
		// Scenes builds these four panels active, so enabling the hud has to hide them.
		Assert.False(hud.tutorialPanel.activeSelf || hud.hitContinuePanel.activeSelf || hud.failPanel.activeSelf || hud.completePanel.activeSelf);
		Assert.True(hud.gameContainer.activeSelf);
		Assert.Equal("", bar.timerLabel.text);

		hud.gameObject.SetActive(false);
		Assert.False(hud.gameContainer.activeSelf);
	}

	[Fact]
	public void StatesFollowInputAndPanels()
	{
		// Leaving first puts the hud in Init, so the first frame waits for input.
		hud.garageClick();
		hud.gameObject.SetActive(true);
		frame(State.Init);
		// Reverse input alone is enough to start play.
		GameController.Instance.reverse = 1;
		frame(State.Game);
		ui.goToPanel(ui.storePanel);
		// A store panel on top of the hud panel pauses play; making the hud panel the base again
		// resumes it.
		frame(State.Pause);
		ui.setBasePanel(hud.hudPanel);
		frame(State.Game);
		hud.setContinueFailPanel(0);
		ui.setBasePanel(hud.hudPanel);
		// After a failure the state stays End, even with the hud panel back on top.
		frame(State.End);
	}

	[Fact]
	public void FailingAndContinuing()
	{
		hud.gameObject.SetActive(true);
		hud.setContinueFailPanel(0);
		Assert.True(hud.hitContinuePanel.activeSelf);
		Assert.Equal(State.End, hud.currentState);
		PersistentObjectData save = scenes.data.persistentObject;
		hud.clickContinueFor1();
		// With no diamonds the store opens and nothing is spent.
		Assert.True(ui.isPanelActive(ui.storePanel));
		Assert.Equal(0, save.diamonds);

		save.diamonds = 1;
		hud.clickContinueFor1();
		Assert.Equal(0, save.diamonds);
		Assert.Equal(State.Game, hud.currentState);
		Assert.True(ui.isPanelActive(hud.hudPanel) && !hud.hitContinuePanel.activeSelf);

		hud.setContinueFailPanel(0);
		// videoReady is true, so the free continue resumes play at once.
		hud.clickContinueForFree();
		Assert.Equal(State.Game, hud.currentState);
		Assert.True(ui.isPanelActive(hud.hudPanel) && !hud.hitContinuePanel.activeSelf);
	}

	[Fact]
	public void AbandoningShowsTheFailPanel()
	{
		hud.gameObject.SetActive(true);
		hud.clickAbandonLevel();
		Assert.True(hud.failPanel.activeSelf && !hud.hudPanel.activeSelf);
		Assert.Equal(State.End, hud.currentState);
	}

	[Fact]
	public void WinningMovesToTheNextLevel()
	{
		hud.gameObject.SetActive(true);
		scenes.data.currentLevel = 7;
		hud.winGame();
		Assert.True(hud.completePanel.activeSelf && !hud.hudPanel.activeSelf);
		Assert.Equal(State.End, hud.currentState);
		hud.clickContinueFromWin();
		// Slot 7 is pack 0's last level, so continuing moves to pack 1, slot 0 and to the garage;
		// a second continue moves on once more.
		Assert.Equal((1, 0), (scenes.data.currentPack, scenes.data.currentLevel));
		Assert.Equal(ScreenName.Garage, ui.currentScreen);
		hud.clickContinueFromWin();
		Assert.Equal((1, 1), (scenes.data.currentPack, scenes.data.currentLevel));
	}

	[Fact]
	public void LeavingALevelWaitsForInputNextTime()
	{
		hud.gameObject.SetActive(true);
		foreach ((Action leave, ScreenName screen, bool levelSelect) in new (Action, ScreenName, bool)[] {
			(hud.levelClick, ScreenName.Titlescreen, true), (hud.menuClick, ScreenName.Titlescreen, false), (hud.garageClick, ScreenName.Garage, false) })
		{
			// Each way out is taken from End; each one returns to Init, and only levelClick shows
			// the level select.
			hud.currentState = State.End;
			leave();
			Assert.Equal((State.Init, screen, levelSelect), (hud.currentState, ui.currentScreen, ui.levelSelect.activeSelf));
		}
	}
}
