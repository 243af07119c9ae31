// The start: does the engine's part (builds the scenes, sends OnEnable and Update, delivers clicks)
// and plays one short session as a player would. Every value printed is read back from the game.
using System;
using UnityEngine.UI;

Scenes scenes = new Scenes();
DataManager dm = scenes.data;
UserInterface ui = scenes.ui;
GameHud hud = scenes.hud;

// Some progress first: level 01 won with 3 stars, level 02 with 2.
dm.levelComplete(3);
// levelComplete records the current level, which starts at index 0, and unlocks the level after
// it; moving to index 1 between the calls gives level 02 its two stars.
dm.currentLevel = 1;
dm.levelComplete(2);

// Activating the level select here makes the buttons read below show the progress just recorded.
ui.changeScreen(ScreenName.Titlescreen, ui.levelSelect);
Console.WriteLine("level select open: " + ui.levelSelect.activeSelf);
// Indices start at 0, with 8 to a pack: 8 is the first button of the second pack and 23 the last
// of the third.
foreach (int level in new[] { 0, 1, 2, 3, 8, 23 })
{
	show(level);
}

click(2);
ui.changeScreen(ScreenName.Titlescreen, ui.levelSelect);
Console.WriteLine("click 10, locked:");
// With GlobalAdManager's default videoReady, clicking a locked level unlocks it and stays on the
// title screen, and the button redraws only on its next Update.
scenes.button(9).GetComponent<Button>().onClick.Invoke();
scenes.button(9).gameObject.SendMessage("Update");
show(9);
click(9);

// Activating the hud starts a level: the hud panel becomes the UI's top panel and the game
// container is shown.
hud.gameObject.SetActive(true);
Console.WriteLine("level starts: hud panel " + hud.hudPanel.activeSelf + ", game container " + hud.gameContainer.activeSelf + ", state " + hud.currentState);
frame();
// Leaving and coming back leaves the hud in Init, where it waits for input.
hud.garageClick();
hud.gameObject.SetActive(false);
Console.WriteLine("to the garage: screen " + ui.currentScreen + ", state " + hud.currentState + ", game container " + hud.gameContainer.activeSelf);
hud.gameObject.SetActive(true);
frame();
GameController.Instance.throttle = 1;
Console.WriteLine("throttle 1");
frame();

hud.setContinueFailPanel(0);
Console.WriteLine("fail: continue panel " + hud.hitContinuePanel.activeSelf + ", state " + hud.currentState);
// With no diamonds, continuing opens the store; the single diamond given next pays for it.
hud.clickContinueFor1();
Console.WriteLine("continue with " + dm.persistentObject.diamonds + " diamonds: store panel " + ui.storePanel.activeSelf);
dm.persistentObject.diamonds = 1;
hud.clickContinueFor1();
Console.WriteLine("continue with a diamond: " + dm.persistentObject.diamonds + " left, hud panel " + hud.hudPanel.activeSelf + ", state " + hud.currentState);

dm.levelComplete(3);
hud.winGame();
Console.WriteLine("win: complete panel " + hud.completePanel.activeSelf + ", state " + hud.currentState + ", stars " + dm.totalStars);
hud.clickContinueFromWin();
Console.WriteLine("continue: screen " + ui.currentScreen + ", next level " + (dm.currentLevelNormal + 1).ToString("00"));

void show(int level)
{
	LevelButton b = scenes.button(level);
	Console.WriteLine("button " + b.title.text + ": " + (b.free[0].activeSelf ? "free" : "locked") + ", " + Scenes.starsLit(b) + " stars lit");
}

void click(int level)
{
	scenes.button(level).GetComponent<Button>().onClick.Invoke();
	Console.WriteLine("click " + (level + 1).ToString("00") + ": screen " + ui.currentScreen + ", pack " + (dm.currentPack + 1) + ", level " + (dm.currentLevel + 1));
}

void frame()
{
	hud.gameObject.SendMessage("Update");
	Console.WriteLine("frame: state " + hud.currentState);
}
