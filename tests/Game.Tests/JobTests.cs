/*
 * Runs each player-facing feature end to end on the fresh world and prefs file that the Game base
 * builds for every test. Each test feeds text commands such as wait, click, down/drag/up, back,
 * push and add through Commands.Run. It then reads the results back from Engine.Output lines,
 * PlayerPrefs and live objects. Timing carries most tests: the waits let game time pass, so each
 * assert sits between waits that bracket the moment a coroutine or animation step lands. Prefs set
 * before the first command are what start-up code reads.
 */
using System;
using System.IO;
using Event;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job in JOBS.md, run as play/ runs it.
/// </summary>
public class JobTests : Game
{
    [Fact]
    public void StartSeedsDefaultsPlaysSoundOpensMenuSignsInAndSubscribes()
    {
        // The two keys are preset to show that start-up seeds only the keys that are missing.
        // BallType stays 2 while PlayerType and Newbie get 1, and the preset GoalPoint of 7 is
        // what LevelManagerment holds and what the leaderboard report carries.
        PlayerPrefs.SetInt("BallType", 2);
        PlayerPrefs.SetInt("GoalPoint", 7);
        Run("wait 2");
        Assert.Equal(2, PlayerPrefs.GetInt("BallType"));
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerType"));
        Assert.Equal(1, PlayerPrefs.GetInt("Newbie"));
        Saw("ThemeAudioSource: plays once Theme");
        Saw("EffectAudioSource: plays Theme");
        // The logo swap and the button group resting on LocalMove show that the menu's intro
        // animation has finished within the two seconds.
        Assert.True(Named("LogoGame").activeSelf);
        Assert.False(Named("IconLogo").activeSelf);
        Assert.Equal(MainMenu.Instance.LocalMove.position, MainMenu.Instance.GroupButton.transform.position);
        Assert.Equal(7, LevelManagerment.Instance.GoalPoint);
        Saw("Ads: Revive loaded");
        Saw("PlayGames: signed in");
        Saw("PlayGames: score 7 reported to YOUR_LEADERBOARD_ID");
        Saw("Messaging: subscribed op-all");
        Saw("Messaging: subscribed sushi-all");
        // Signing up for messaging leaves a token stored under fcm_token.
        Assert.True(PlayerPrefs.HasKey("fcm_token"));
        Saw("Analytics: screen Main");
    }

    [Fact]
    public void MuteAndSoundSwapTheButtons()
    {
        // The 0.1 s wait lets the menu come up before its buttons are clicked. TurnMute mutes both
        // audio sources and leaves ButtonOffSound showing, and TurnSound undoes both and leaves
        // ButtonOnSound showing.
        Run("wait 0.1", "click MainMenu.TurnMute");
        Assert.True(ThemeAudioSource.Instance.VolumePlayer.mute && EffectAudioSource.Instance.VolumePlayer.mute);
        Assert.True(MainMenu.Instance.ButtonOffSound.activeSelf);
        Run("click MainMenu.TurnSound");
        Assert.False(ThemeAudioSource.Instance.VolumePlayer.mute || EffectAudioSource.Instance.VolumePlayer.mute);
        Assert.True(MainMenu.Instance.ButtonOnSound.activeSelf);
    }

    [Fact]
    public void ChoicesAreSavedAndSpawnedInTheNextGame()
    {
        // Opening a chooser hides the main menu. BackMainMenu destroys the chooser, so its
        // Instance is null, and shows the menu again.
        Run("wait 0.1", "click MainMenu.OpenChooseBall", "click ChooseBall.SelectBall 2");
        Assert.False(MainMenu.Instance.gameObject.activeSelf);
        Run("click ChooseBall.BackMainMenu");
        Assert.True(ChooseBall.Instance == null && MainMenu.Instance.gameObject.activeSelf);
        Run("click MainMenu.OpenChoosePlayer", "click ChoosePlayer.SelectPlayer 2", "click ChoosePlayer.BackMainMenu");
        Run("click MainMenu.OpenChooseBackground", "click ChooseBackground.SelectBackground 2", "click ChooseBackground.BackMainMenu");
        Assert.Equal(2, PlayerPrefs.GetInt("BackgroundType"));
        // Choice 2 of each kind is saved, and the next game instantiates the matching prefab clone
        // for ball, player and background.
        StartGame();
        Assert.NotNull(Named("Ball2(Clone)"));
        Assert.NotNull(Named("Player2(Clone)"));
        Assert.NotNull(Named("Background2(Clone)"));
    }

    [Fact]
    public void ChoosingAStageStartsAGameWithOneLoadingPage()
    {
        // Selecting a stage destroys both menus and builds the first level, ball, player and
        // background, with all three turn icons lit and the score text at zero.
        Run("wait 0.1", "click MainMenu.OpenChooseStage", "click ChooseStage.SelectStage");
        Assert.True(MainMenu.Instance == null && ChooseStage.Instance == null);
        Assert.NotNull(Named("Level1-1(Clone)"));
        Assert.NotNull(Find<BallController>());
        Assert.NotNull(Find<PlayerController>());
        Assert.NotNull(Find<BackgroundController>());
        Assert.All(LevelManagerment.Instance.TurnPlayList, icon => Assert.True(icon.activeSelf));
        Saw("TextLevelCurrent: text \"Score: 0\"");
        // Assert.Single catches the loading page being created more than once.
        Assert.Single(Engine.Live(), g => g.name == "PageLoading(Clone)");
        // The fill reaches 0.8 by 1.7 s and the tutorial appears between 1.7 and 2.0 s. The fill
        // is full by 3.2 s (1.7 + 0.3 + 1.2).
        Run("wait 1.7");
        Assert.Equal(0.8f, Find<PageLoad>().ImageLoading.fillAmount);
        Assert.Null(Find<TutorialController>());
        Run("wait 0.3");
        Assert.NotNull(Find<TutorialController>());
        Run("wait 1.2");
        Assert.Equal(1f, Find<PageLoad>().ImageLoading.fillAmount);
        // A tap at the joystick centre dismisses the tutorial without firing, so Shoot stays
        // false.
        Run("down 540 480", "up");
        Assert.Null(Find<TutorialController>());
        Assert.False(JoystickController.Instance.Shoot);
    }

    [Fact]
    public void AimAndShootFliesTheBallAlongTheAngle()
    {
        StartGame();
        JoystickController joystick = JoystickController.Instance;
        // Dragging 270 pixels right of the centre (540 to 810) gives VectorInput.x of 20. It also
        // shows the aim cursor and puts the player in its ready pose.
        Run("down 540 480", "drag 810 480");
        Assert.True(joystick.CusorControl.activeSelf);
        Assert.Equal("Player1Ready", Animation<PlayerController>());
        Assert.Equal(20f, joystick.VectorInput.x, 3);
        // Release fires the shot: the block overlay goes up, the held ball and cursor are hidden,
        // and the shoot animation and sound play.
        Run("up");
        Assert.True(joystick.BlockControl.activeSelf && !joystick.BallHold.activeSelf && !joystick.CusorControl.activeSelf);
        Assert.Equal("Player1Shoot", Animation<PlayerController>());
        Saw("EffectAudioSource: plays once Shoot");
        // By 0.2 s after release the ball flies at normal scale with its fly effect on.
        Run("wait 0.2");
        Transform ball = BallController.Instance.transform;
        Vector3 from = ball.position;
        Assert.Equal(Vector3.one, ball.localScale);
        Assert.True(BallController.Instance.EffectFly.activeSelf);
        Run("wait 0.2");
        // Over the next 0.2 s the path follows the 20 degree aim. For each unit the ball climbs it
        // moves tan 20° ≈ 0.364 units to the left, since x falls as y rises.
        Assert.Equal(Math.Tan(20 * Math.PI / 180), (from.x - ball.position.x) / (ball.position.y - from.y), 3);
        // The held ball is back at 1.0 s after release. The block overlay is still up at 2.3 s and
        // gone by 2.4 s.
        Run("wait 0.6");
        Assert.True(joystick.BallHold.activeSelf);
        Run("wait 1.3");
        Assert.True(joystick.BlockControl.activeSelf);
        Run("wait 0.1");
        Assert.False(joystick.BlockControl.activeSelf);
    }

    [Fact]
    public void GoalCelebratesScoresAndMovesOnToTheNextLevel()
    {
        StartGame();
        // Shoot(540) aims straight at the goal, and UntilContact steps frames until the joystick's
        // Shoot flag clears. At that point the goal's effect, sound and camera shake have already
        // fired, Newbie is cleared and one point is saved.
        Shoot(540);
        UntilContact();
        Assert.NotNull(Find<EffectController>());
        Saw("EffectAudioSource: plays once Goal");
        Saw("MainCamera: plays CameraShake");
        Assert.Equal(0, PlayerPrefs.GetInt("Newbie"));
        Assert.Equal(1, PlayerPrefs.GetInt("GoalPoint"));
        // The three goal particle systems start one after another at 0.5 s steps. At 2.0 s the old
        // level is gone, and at 2.2 s the ball is back at (0, -4, 0) for a new turn with the
        // player idle. At 2.3 s Level1-2 is in and the score reads 1, and the goal display is gone
        // by 2.7 s.
        Run("wait 0.5");
        Assert.True(CameraGoalEffect.Instance.ParticleGoal.isPlaying && !CameraGoalEffect.Instance.ParticleGoal2.isPlaying);
        Assert.NotNull(Find<GoalDisplay>());
        Run("wait 0.5");
        Assert.True(CameraGoalEffect.Instance.ParticleGoal2.isPlaying && !CameraGoalEffect.Instance.ParticleGoal3.isPlaying);
        Run("wait 0.5");
        Assert.True(CameraGoalEffect.Instance.ParticleGoal3.isPlaying);
        Run("wait 0.5");
        Assert.Null(Named("Level1-1(Clone)"));
        Run("wait 0.2");
        Assert.Equal(new Vector3(0, -4, 0), BallController.Instance.transform.position);
        Saw("EffectAudioSource: plays once NewTurn");
        Assert.Equal("Player1Idle", Animation<PlayerController>());
        Run("wait 0.1");
        Assert.NotNull(Named("Level1-2(Clone)"));
        Saw("TextLevelCurrent: text \"Score: 1\"");
        Run("wait 0.4");
        Assert.Null(Find<GoalDisplay>());
    }

    [Fact]
    public void PostCostsATurnAndSendsTheBallBack()
    {
        // Newbie is cleared so that the post costs a turn. Shoot(1080) aims wide into the post,
        // which spends one of three turns and hides TurnPlay1, and the ball is back at its start
        // by 2.2 s.
        PlayerPrefs.SetInt("Newbie", 0);
        StartGame();
        Shoot(1080);
        UntilContact();
        Assert.NotNull(Find<EffectController>());
        Assert.Equal(2, LevelManagerment.Instance.TurnPlay);
        Assert.False(Named("TurnPlay1").activeSelf);
        Run("wait 2.2");
        Assert.Equal(new Vector3(0, -4, 0), BallController.Instance.transform.position);
    }

    [Fact]
    public void LastTurnOpensGameOverAndHideReturnsToTheMenu()
    {
        PlayerPrefs.SetInt("Newbie", 0);
        StartGame();
        // The score-0 reports made so far are counted after StartGame, so only the report sent on
        // game over adds to the total.
        int pushed = Count("PlayGames: score 0 reported to YOUR_LEADERBOARD_ID");
        // Three wide shots use up all turns, and 2.5 s after each one lets the turn reset before
        // the next shot.
        for (int turn = 0; turn < 3; turn++)
        {
            Shoot(1080);
            UntilContact();
            Run("wait 2.5");
        }
        Assert.NotNull(GameOverDialog.Instance);
        // No GameOver ad is attempted on this first game over.
        Assert.Equal(0, Count("Ads: GameOver failed to load"));
        Assert.Equal(pushed + 1, Count("PlayGames: score 0 reported to YOUR_LEADERBOARD_ID"));
        // The backdrop's position is taken before the 2 s wait so that its motion can be checked.
        // By then the button group and logo have reached their target positions.
        Vector3 backdrop = Find<GameOverAnimation>().transform.position;
        Run("wait 2");
        Assert.Equal(GameOverDialog.Instance.LocalMove.transform.position, GameOverDialog.Instance.GroupButton.transform.position);
        Assert.Equal(GameOverDialog.Instance.LogoMove.transform.position, GameOverDialog.Instance.LogoOver.transform.position);
        Assert.NotEqual(backdrop, Find<GameOverAnimation>().transform.position);
        // Hide returns to the main menu and removes the ball and the current level.
        Run("click GameOverDialog.Hide");
        Assert.True(GameOverDialog.Instance == null && MainMenu.Instance != null);
        Assert.True(Find<BallController>() == null && Named("Level1-2(Clone)") == null);
    }

    [Fact]
    public void FirstLevelKeeperBullsEyeAndBlockEffect()
    {
        // With Newbie still 1, the straight shot sets the keeper jumping and the bull's-eye
        // spinning. Any effect is gone 0.6 s after contact.
        StartGame();
        Shoot(540);
        Assert.Equal("KeeperJump", Animation<FootballerEvenShoot>());
        Assert.Equal("BullsEyeSpin", Animation<BullsEyeController>());
        UntilContact();
        Run("wait 0.6");
        Assert.Null(Find<EffectController>());
        // A new turn puts the bull's-eye back to idle but leaves the keeper in its jump animation.
        EventManager.Instance.TriggerEvent(new PlayerStateEvent(PlayerStateEvent.PLAYER_STATE.NEWTURN));
        Assert.Equal("KeeperJump", Animation<FootballerEvenShoot>());
        Assert.Equal("BullsEyeIdle", Animation<BullsEyeController>());
    }

    [Fact]
    public void MovingGoalAndPatrolTurnAroundAndTheGoalAnswersOnce()
    {
        PlayerPrefs.SetInt("Newbie", 0);
        StartGame();
        Transform goal = Find<GoalController>().transform;
        Transform defender = Find<FootballerMove>().transform;
        float x = goal.position.x;
        Vector3 scale = defender.localScale;
        // Within 1.6 s the goal has slid off its starting x. The patrolling defender has also
        // turned, which shows as its localScale.x being negated.
        Run("wait 1.6");
        Assert.NotEqual(x, goal.position.x);
        Assert.Equal(-scale.x, defender.localScale.x);
        // A true GoalEvent sets the net animation, and a later false one leaves it on GoalNet.
        EventManager.Instance.TriggerEvent(new GoalEvent(true));
        Assert.Equal("GoalNet", Animation<GoalController>());
        EventManager.Instance.TriggerEvent(new GoalEvent(false));
        Assert.Equal("GoalNet", Animation<GoalController>());
    }

    [Fact]
    public void RunnerRunsAfterItsDelayAndSpiliterGoesBackAndForth()
    {
        StartGame();
        // The first level of stage 2 is spawned by hand over the running game to bring in the
        // runner and the spiliter.
        UnityEngine.Object.Instantiate(LevelManagerment.Instance.stages[1].levels[0], Vector3.zero, Quaternion.identity);
        Transform runner = Find<FootballerRunAside>().transform;
        Transform spiliter = Find<FootballerSpiliter>().transform;
        // Slow enough that a trip outlasts the two-second wait.
        spiliter.GetComponent<FootballerSpiliter>().SpeedMove = 1;
        // The runner still waits at (-4, 2, 0) at 0.9 s and has moved right by 1.5 s.
        Run("wait 0.9");
        Assert.Equal(new Vector3(-4, 2, 0), runner.position);
        Run("wait 0.6");
        Assert.True(runner.position.x > -4);
        // A GoalEvent snaps the runner back to its start and the spiliter to (4, 3, 0), and the
        // runner's delay begins again.
        EventManager.Instance.TriggerEvent(new GoalEvent(false));
        Assert.Equal(new Vector3(-4, 2, 0), runner.position);
        Assert.Equal(new Vector3(4, 3, 0), spiliter.position);
        // After the reset the runner has not moved by 0.9 s, while the spiliter is already heading
        // left.
        Run("wait 0.9");
        Assert.Equal(new Vector3(-4, 2, 0), runner.position);
        Assert.True(spiliter.position.x < 4);
        // At speed 1 the 2.5 units from x 4 to 1.5 take 2.5 s. At 3.3 s the spiliter sits at 1.5,
        // and it is moving back by 5.3 s. It is home at 4 by 7.8 s.
        Run("wait 2.4");
        Assert.Equal(new Vector3(1.5f, 3, 0), spiliter.position);
        Run("wait 2");
        Assert.True(spiliter.position.x > 1.5f);
        Run("wait 2.5");
        Assert.Equal(new Vector3(4, 3, 0), spiliter.position);
    }

    [Fact]
    public void SpiderDropsScaresTheFootballerAndClimbsBack()
    {
        StartGame();
        // The second level of stage 2 brings in the spider and the fearful footballer.
        UnityEngine.Object.Instantiate(LevelManagerment.Instance.stages[1].levels[1], Vector3.zero, Quaternion.identity);
        Transform spider = Find<SpiderController>().transform;
        // Slow enough that a trip outlasts the wait before it.
        spider.GetComponent<SpiderController>().SpeedDrop = 2;
        // At 2.5 s the spider hangs at (3, 3.5, 0) and the footballer is fearing and looking up.
        // The spider is back at (3, 6, 0) by 4.7 s, and the footballer idles by 5.2 s.
        Run("wait 2.5");
        Assert.Equal(new Vector3(3, 3.5f, 0), spider.position);
        Assert.True(FootballerFearSpider.Instance.isFearing);
        Assert.Equal("FearLookUp", Animation<FootballerFearSpider>());
        Run("wait 2.2");
        Assert.Equal(new Vector3(3, 6, 0), spider.position);
        Run("wait 0.5");
        Assert.Equal("FearIdle", Animation<FootballerFearSpider>());
        // A shot clears the fear and plays the footballer's own shoot animation.
        Shoot(540);
        Assert.False(FootballerFearSpider.Instance.isFearing);
        Assert.Equal("FearShoot", Animation<FootballerFearSpider>());
    }

    [Fact]
    public void LeaderboardSignsInFirstAndShowsTheStoredScore()
    {
        PlayerPrefs.SetInt("GoalPoint", 4);
        // Turning autoLogin off makes opening the leaderboard sign in first. It then shows the
        // stored GoalPoint of 4 as the best score, and opening it from the game-over dialog shows
        // it a second time.
        Find<GooglePlayGame>().autoLogin = false;
        Run("wait 0.1", "click MainMenu.OpenLeaderBoard", "wait 0.2");
        Saw("PlayGames: signed in");
        Saw("PlayGames: leaderboard YOUR_LEADERBOARD_ID best 4");
        Run("click GameOverDialog.Show", "click GameOverDialog.OpenLeaderBoard");
        Assert.Equal(2, Count("PlayGames: leaderboard YOUR_LEADERBOARD_ID best 4"));
    }

    [Fact]
    public void RateOpensTheStorePageFromThreePlaces()
    {
        // The rate buttons of the main menu, the game-over dialog and the exit dialog each open
        // the store page once. Rating from the exit dialog also closes that dialog.
        Run("wait 0.1", "click MainMenu.OpenLinkRate", "click GameOverDialog.Show", "click GameOverDialog.OpenPageRateUs", "click MainMenu.Exit", "click ExitDialog.Rate");
        Assert.Equal(3, Count("OpenURL market://details?id=" + Application.identifier));
        Assert.Null(ExitDialog.Instance);
    }

    [Fact]
    public void BackOpensAndClosesTheExitDialogAndQuitEnds()
    {
        // Back opens the exit dialog and a second back closes it. Hide closes it too, and Quit
        // sets the engine's quit request.
        Run("wait 0.1", "back");
        Assert.NotNull(ExitDialog.Instance);
        Run("back");
        Assert.Null(ExitDialog.Instance);
        Run("click MainMenu.Exit", "click ExitDialog.Hide");
        Assert.Null(ExitDialog.Instance);
        Run("click MainMenu.Exit", "click ExitDialog.Quit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void OtherMenusAndDialogsOpenAndClose()
    {
        // The settings menu is hidden rather than destroyed, so its Instance survives inactive
        // while the main menu returns.
        Run("wait 0.1", "click MainMenu.ShowSetting");
        Assert.False(MainMenu.Instance.gameObject.activeSelf);
        Run("click SettingMenu.Hide");
        Assert.True(SettingMenu.Instance != null && !SettingMenu.Instance.gameObject.activeSelf);
        Assert.True(MainMenu.Instance.gameObject.activeSelf);
        Run("click MainMenu.ShowExampleMenu");
        Assert.NotNull(ExampleMenu.Instance);
        Run("back");
        Assert.Null(ExampleMenu.Instance);
        Run("click MainMenu.ShowExampleDialog", "click ExampleDialog.Hide");
        Assert.Null(ExampleDialog.Instance);
        // OpenGameOver brings up ExampleDialog, which back then closes.
        Run("click MainMenu.OpenGameOver");
        Assert.NotNull(ExampleDialog.Instance);
        Run("back");
        Assert.Null(ExampleDialog.Instance);
    }

    [Fact]
    public void LeavingAGameReturnsToTheMenu()
    {
        // The joystick's in-game menu button leaves the game straight for the main menu and clears
        // the ball, player and level.
        StartGame();
        Run("click JoystickController.OnOpenInGameMenu");
        Assert.NotNull(MainMenu.Instance);
        Assert.True(Find<BallController>() == null && Find<PlayerController>() == null && Named("Level1-1(Clone)") == null);
        StartGame();
        // Resume only closes the in-game menu. Hide from it returns to the main menu and removes
        // the ball and background.
        Run("click OpenInGameMenu.Show");
        Assert.NotNull(OpenInGameMenu.Instance);
        Run("click OpenInGameMenu.Resume");
        Assert.Null(OpenInGameMenu.Instance);
        Run("click OpenInGameMenu.Show", "click OpenInGameMenu.Hide");
        Assert.True(OpenInGameMenu.Instance == null && MainMenu.Instance != null);
        Assert.True(Find<BallController>() == null && Find<BackgroundController>() == null);
    }

    [Fact]
    public void PushMessagesFollowTheSubscribedTopics()
    {
        // After subscribing to news, a push with two key/value pairs prints 2. After
        // unsubscribing, a one-pair push prints nothing.
        Run("wait 0.1", "click CloudMessageReceiver.OnSdkMessage {\"type\":\"subscribe_topic\",\"data\":[\"news\"]}", "push news a=1 b=2");
        Saw("Received a new message: 2");
        Run("click CloudMessageReceiver.OnSdkMessage {\"type\":\"unsubscribe_topic\",\"data\":[\"news\"]}", "push news a=1");
        Assert.DoesNotContain("Received a new message: 1", Engine.Output);
        // At 0.1 s no topic subscription has been logged yet, and SubscribeTopic adds none.
        Run("click CloudMessageReceiver.SubscribeTopic");
        Assert.DoesNotContain("Messaging: subscribed ", Engine.Output);
        // Console.Out is swapped for a StringWriter only around OnTokenReceived and restored
        // before the assert, so the exception text it writes can be checked.
        TextWriter console = Console.Out;
        StringWriter written = new StringWriter();
        Console.SetOut(written);
        Run("click CloudMessageReceiver.OnTokenReceived id, sender, token");
        Console.SetOut(console);
        Assert.Contains("PlatformNotSupportedException", written.ToString());
    }

    [Fact]
    public void AnalyticsTracksScenesAndEventsWithUnderscores()
    {
        // Spaces in property and event names become underscores. Adding a second OneTracker still
        // leaves only one live, and loading another scene reports its name as a screen.
        Run("wait 0.1", "click OneTracker.SetUserProperty favourite team, blue", "click OneTracker.TriggerEvent level end, score, 5");
        Saw("Analytics: user property favourite_team=blue");
        Saw("Analytics: event level_end score=5");
        Run("add OneTracker");
        Assert.Single(Engine.Live(), g => g.GetComponent<OneTracker>() != null);
        Engine.LoadScene("Second", () => { });
        Saw("Analytics: screen Second");
    }

    [Fact]
    public void PlayerPrefClearWipesTheSeededKeys()
    {
        // PlayerPrefClear removes each of these eight keys within 0.1 s of being added.
        Run("wait 0.1", "add PlayerPrefClear", "wait 0.1");
        foreach (string key in new[] { "StageLevel", "BallType", "PlayerType", "BackgroundType", "GoalPoint", "SoundStatus", "OverCount", "Newbie" })
            Assert.False(PlayerPrefs.HasKey(key), key);
    }
}
