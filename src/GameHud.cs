/*
 * Runs the in-level HUD as a small state machine and moves the player between the play panel, the
 * continue-on-fail panel and the fail and complete panels. OnEnable hides every child, registers
 * hudPanel as the base panel with UserInterface, shows the game container and logs a level start,
 * while OnDisable stops coroutines and hides the container. Update moves from Init to Game once
 * throttle or reverse input is positive, and switches between Game and Pause depending on whether
 * hudPanel is active. Fail, abandon and win set End, which Update never leaves. Continuing from a
 * fail restores hudPanel and re-enters Game, and the navigation clicks reset the state to Init,
 * change screen and show an interstitial in the callback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using Opencoding;
using Random = UnityEngine.Random;

public class GameHud : CustomUnitySingleton<GameHud>
{
    public GameObject hudPanel;
    public GameObject gameContainer;
    public GameObject tutorialPanel;
    public GameObject hitContinuePanel;
    public GameObject failPanel;
    public GameObject completePanel;

    public enum GameState
    {
        Pause,
        Init,
        Game,
        End
    }

    /// <summary>
    /// A new instance holds Pause, the enum's zero value, so Update moves it to Game as soon as
    /// hudPanel is active, without the Init input gate.
    /// </summary>
    internal GameState currentState;

    private const int BONUS_TIME = 10;

    private void OnEnable()
    {
        // Every child is hidden before hudPanel is registered, so only panels that UserInterface
        // or the tweens turn on later are visible.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }


        UserInterface.Instance.setPanelEnabled();
        UserInterface.Instance.setBasePanel(hudPanel);
        
        gameContainer.SetActive(true);
        
        AnalyticsManager.Instance.levelEvent("LevelStart", -1);
    }

    private void OnDisable()
    {
        StopAllCoroutines();

        // Unity's overloaded null check also skips a container that has already been destroyed,
        // for example while the scene unloads.
        if (gameContainer != null)
            gameContainer.SetActive(false);
    }

    public void endTutorial()
    {
    }

    public void startGame()
    {
        currentState = GameState.Game;
    }

    void Update()
    {
        if (currentState == GameState.Init)
        {
            if (GameController.Instance.throttle > 0 || GameController.Instance.reverse > 0)
            {
                currentState = GameState.Game;
            }
        }

        // These checks are not chained with else, so a state set just above is tested again in the
        // same frame: Init can become Game and then Pause within one Update if hudPanel is not
        // active.
        if (currentState == GameState.Game)
        {
            if (!UserInterface.Instance.isPanelActive(hudPanel))
            {
                currentState = GameState.Pause;
            }
        }

        if (currentState == GameState.Pause)
        {
            if (UserInterface.Instance.isPanelActive(hudPanel))
            {
                currentState = GameState.Game;
            }
        }
    }

    public void setContinueFailPanel(int reason)
    {
        AnalyticsManager.Instance.levelEvent("LevelFail", -1);
        
        currentState = GameState.End;
        
        UserInterface.Instance.setNewBasePanel(hitContinuePanel);
     }

    public void clickAbandonLevel()
    {
        currentState = GameState.End;
        
        AnalyticsManager.Instance.levelEvent("LevelAbandon", -1);
        
        UserInterface.Instance.setNewBasePanel(null, () =>
        {
            Utils.playTween(failPanel, true);
        });
    }
    
    public void clickContinueFor1()
    {
        // A continue costs one diamond, so the count never goes below zero here. With no diamonds
        // the store opens and the state stays End.
        if (DataManager.Instance.persistentObject.diamonds > 0)
        {
            AnalyticsManager.Instance.levelEvent("LevelContinueWithCurrency");
            DataManager.Instance.persistentObject.diamonds--;
            continueLevelFromFail();
        }
        else
        {
            AnalyticsManager.Instance.levelEvent("LevelContinueWithCurrency_NoFunds");
            UserInterface.Instance.goToPanel(UserInterface.Instance.storePanel);
        }
    }

    public void clickContinueForFree()
    {
        // The level resumes only inside the callback passed to showVideoAds, so until that
        // callback runs the state stays End.
        PersistentLocalSingleton<GlobalAdManager>.Instance.showVideoAds(() =>
        {
            AnalyticsManager.Instance.levelEvent("LevelContinueWithAds");
            continueLevelFromFail();
        }, "continue_play");
    }
    
    public void continueLevelFromFail()
    {
        // hudPanel goes back as the base panel, and startGame sets Game. Update then holds Game
        // while that panel is active.
        UserInterface.Instance.setNewBasePanel(hudPanel);
        startGame();
    }

    public void winGame()
    {
        currentState = GameState.End;

        // The base panel is cleared first, and the completion panel is tweened in from the
        // callback.
        UserInterface.Instance.setNewBasePanel(null, () =>
        {
            Utils.playTween(completePanel, true);
        });
    }

    public void restartClick()
    {
    }


    public void clickContinueFromWin()
    {
        // The next level is selected before the switch to the Garage screen, and the interstitial
        // is shown from the change-screen callback.
        DataManager.Instance.setNextLevel();

        UserInterface.Instance.changeScreen(ScreenName.Garage, null, () =>
        {
            PersistentLocalSingleton<GlobalAdManager>.Instance.showInterstitial(0, "game_continue");
        });
    }

    public void levelClick()
    {
        // Resetting to Init makes the next level wait for throttle or reverse input before play
        // counts as Game.
        currentState = GameState.Init;
        
        UserInterface.Instance.changeScreen(ScreenName.Titlescreen, UserInterface.Instance.levelSelect, () =>
        {
            PersistentLocalSingleton<GlobalAdManager>.Instance.showInterstitial(0, "game_to_level");
        });
    }

    public void menuClick()
    {
        currentState = GameState.Init;
        
        UserInterface.Instance.changeScreen(ScreenName.Titlescreen, null, () =>
        {
            PersistentLocalSingleton<GlobalAdManager>.Instance.showInterstitial(0, "game_to_menu");
        });
    }

    public void garageClick()
    {
        currentState = GameState.Init;
        
        UserInterface.Instance.changeScreen(ScreenName.Garage, null, () =>
        {
            PersistentLocalSingleton<GlobalAdManager>.Instance.showInterstitial(0, "game_to_garage");
        });
    }

    public void hitCheckPoint()
    {
    }
}
