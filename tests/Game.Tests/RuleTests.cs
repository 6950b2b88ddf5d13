/*
 * Checks the rules the jobs rest on by calling LevelManagerment, EventManager, AdsController and
 * the dialogs directly instead of only through commands. LastLevel reads the newest live object
 * whose name starts with Level, so each LevelRandom call can be read back by its clone name. Turn
 * counts start at 3, and clearing Newbie makes lost turns count.
 */
using System.Collections.Generic;
using System.Linq;
using Event;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches the jobs rest on.
/// </summary>
public class RuleTests : Game
{
    private static string LastLevel()
    {
        return Engine.Live().Last(g => g.name.StartsWith("Level")).name;
    }

    [Fact]
    public void LevelRandomKeepsANewbieThenWalksStagesAndWraps()
    {
        // While Newbie is 1, LevelRandom repeats Level1-1. Once it is cleared, the calls walk 1-2,
        // 2-1, 2-2 and then wrap to 1-1.
        StartGame();
        LevelManagerment levels = LevelManagerment.Instance;
        levels.LevelRandom();
        Assert.Equal("Level1-1(Clone)", LastLevel());
        PlayerPrefs.SetInt("Newbie", 0);
        List<string> order = new List<string>();
        for (int i = 0; i < 4; i++)
        {
            levels.LevelRandom();
            order.Add(LastLevel());
        }
        Assert.Equal(new[] { "Level1-2(Clone)", "Level2-1(Clone)", "Level2-2(Clone)", "Level1-1(Clone)" }, order);
        // This call lands on 1-2. With stage 2's levels set to null, the next call skips that
        // stage and wraps to 1-1.
        levels.LevelRandom();
        levels.stages[1].levels = null;
        levels.LevelRandom();
        Assert.Equal("Level1-1(Clone)", LastLevel());
    }

    [Fact]
    public void GameOverOnlyAtNoTurnsWithTheAdOnEverySecond()
    {
        PlayerPrefs.SetInt("Newbie", 0);
        StartGame();
        LevelManagerment levels = LevelManagerment.Instance;
        // Two lost turns leave 1 and no dialog. The third opens game over without trying the
        // GameOver ad.
        levels.MinusTurnPlay(1);
        levels.MinusTurnPlay(1);
        Run("wait 1");
        Assert.Null(GameOverDialog.Instance);
        levels.MinusTurnPlay(1);
        Run("wait 1");
        Assert.NotNull(GameOverDialog.Instance);
        Assert.Equal(0, Count("Ads: GameOver failed to load"));
        Run("click GameOverDialog.Hide");
        // The second game over tries the ad, which fails to load, and still opens the dialog.
        levels.TurnPlay = 1;
        levels.MinusTurnPlay(1);
        Saw("Ads: GameOver failed to load");
        Run("wait 1");
        Assert.NotNull(GameOverDialog.Instance);
        Run("click GameOverDialog.Hide", "wait 0.1");
        // The third game over is lost without an assert. For the fourth, Load primes the GameOver
        // ad, which plays to the end before the dialog opens.
        levels.TurnPlay = 1;
        levels.MinusTurnPlay(1);
        levels.TurnPlay = 1;
        AdsController.Instance.Load(AdPlacement.GameOver, null);
        levels.MinusTurnPlay(1);
        Saw("Ads: GameOver played to the end");
        Run("wait 1");
        Assert.NotNull(GameOverDialog.Instance);
    }

    [Fact]
    public void TurnIconsShowTheTurnsLeftFromTheEnd()
    {
        StartGame();
        LevelManagerment levels = LevelManagerment.Instance;
        // With one turn left only the last icon stays lit, so icons go out from the front of the
        // list.
        levels.TurnPlay = 1;
        levels.DisplayTurnPlay();
        Assert.Equal(new[] { false, false, true }, levels.TurnPlayList.Select(icon => icon.activeSelf));
    }

    [Fact]
    public void NewbieLosesNoTurnOnAPost()
    {
        // A newbie hitting the post keeps all three turns and stays a newbie.
        StartGame();
        Shoot(1080);
        UntilContact();
        Assert.Equal(3, LevelManagerment.Instance.TurnPlay);
        Assert.Equal(1, PlayerPrefs.GetInt("Newbie"));
    }

    [Fact]
    public void EventManagerCallsOnlyTheAddedHandlersOfThePayloadsType()
    {
        List<string> called = new List<string>();
        System.Action<GoalEvent> goal = e => called.Add("goal");
        System.Action<GoalEvent> removed = e => called.Add("removed");
        System.Action<LevelEvent> level = e => called.Add("level");
        // Adding the same handler twice still calls it once, a removed handler is never called,
        // and a LevelEvent handler ignores a GoalEvent. Removing the handlers afterwards leaves
        // EventManager as it was.
        EventManager.Instance.AddListener(goal);
        EventManager.Instance.AddListener(goal);
        EventManager.Instance.AddListener(removed);
        EventManager.Instance.AddListener(level);
        EventManager.Instance.RemoveListener(removed);
        EventManager.Instance.TriggerEvent(new GoalEvent(true));
        EventManager.Instance.RemoveListener(goal);
        EventManager.Instance.RemoveListener(level);
        Assert.Equal(new[] { "goal" }, called);
    }

    [Fact]
    public void BackGoesToTheTopDialogAndANonCancelableOneIgnoresIt()
    {
        // Back closes only the topmost dialog, here ExampleDialog over the settings menu.
        // GameOverDialog ignores back, so both it and settings stay up.
        Run("wait 0.1", "click MainMenu.ShowSetting", "click ExampleDialog.Show", "back");
        Assert.Null(ExampleDialog.Instance);
        Assert.True(SettingMenu.Instance.gameObject.activeSelf);
        Run("click GameOverDialog.Show", "back");
        Assert.NotNull(GameOverDialog.Instance);
        Assert.True(SettingMenu.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void ReviveOnlyOnACompletedView()
    {
        PlayerPrefs.SetInt("Newbie", 0);
        StartGame();
        // The first WatchVideoAds view completes, which sets 2 turns and closes the dialog. The
        // second attempt fails to load, so turns stay at 0 and the dialog stays open.
        LevelManagerment.Instance.TurnPlay = 0;
        Run("click GameOverDialog.Show", "click GameOverDialog.WatchVideoAds");
        Assert.Equal(2, LevelManagerment.Instance.TurnPlay);
        Assert.Null(GameOverDialog.Instance);
        LevelManagerment.Instance.TurnPlay = 0;
        Run("click GameOverDialog.Show", "click GameOverDialog.WatchVideoAds");
        Saw("Ads: Revive failed to load");
        Assert.Equal(0, LevelManagerment.Instance.TurnPlay);
        Assert.NotNull(GameOverDialog.Instance);
    }
}
