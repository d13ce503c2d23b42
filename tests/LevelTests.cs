/*
 * Plays a level through typed commands: drags of the joystick knob, clicks, touches of cheeses and
 * waits. It checks the HUD texts, the mouse's Animator state, the player's transform and body, the
 * pause through Time.timeScale and the prefs that winning saves. Win touches all ten cheeses,
 * MouseState reads the StateIndex of Player/Mouse_1, and Unlocked lists the saved keys ending in
 * LockState.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// These are the HUD paths for the clock, the cheese count and the blood bar. Menu ends in a
    /// slash so a button name can be appended.
    /// </summary>
    private const string Clock = "GameUI/Top/Time_img/TimeCount";
    private const string Count = "GameUI/Top/Score_Cheese/CheeseCount";
    private const string Blood = "GameUI/Top/BloodBG/BloodImg";
    private const string Menu = "GameUI/Menu/AllMenu/";

    [Fact]
    public void LevelStartsFromItsSavedSettings()
    {
        // MouseType 2 picks the third mouse, so only Mouse_3 is active under Player, and level 2
        // shows the Tip2 sprite.
        PlayerPrefs.SetInt("MouseType", 2);
        PlayerPrefs.SetInt("ChangeViewLockState", 1);
        PlayerPrefs.SetInt("music", 1);
        Open("Level2");
        Assert.Equal("00:00", Get<Text>(Clock).text);
        Assert.Equal("0/10", Get<Text>(Count).text);
        Assert.Equal(1, Get<Image>(Blood).fillAmount);
        Assert.Equal(new[] { "Top", "Jump", "Skill", "Joystick" }, ShownChildren("GameUI"));
        Assert.Equal(10, ShownChildren("AllCheeses").Length);
        Assert.Equal(new[] { "Mouse_3" }, ShownChildren("Player"));
        Assert.Equal("(0, 0.3, 0)", GameObject.Find("Player").transform.position.ToString());
        Assert.Equal("Tip2", GameObject.Find("GameUI").transform.Find("Tips/TipUI/TipImage").GetComponent<Image>().sprite.name);
        // With ChangeViewLockState 1 the view button shows no child, so CaLock stays hidden. Music
        // 1 shows On, while the unset sound pref shows Off.
        Assert.Empty(ShownChildren("GameUI/Jump/ViewChangeButton"));
        Assert.Equal(new[] { "On" }, ShownChildren(Menu + "MusicBtn"));
        Assert.Equal(new[] { "Off" }, ShownChildren(Menu + "SoundBtn"));
    }

    [Fact]
    public void JoystickWalksForwardOrBackAndReleaseStops()
    {
        Open("Level1");
        Transform player = GameObject.Find("Player").transform;
        // One second of this drag turns the player to a 30° heading and moves it 0.8 from its
        // start. The ranges allow for float error.
        Play("drag GameUI/Joystick/Knob 30 40", "wait 1");
        Assert.Equal(State.Walk, MouseState());
        Assert.InRange(player.eulerAngles.y, 29.9f, 30.1f);
        Assert.InRange(Vector3.Distance(new Vector3(0, 0.3f, 0), player.position), 0.79f, 0.81f);
        // Pulling the knob down, to a negative y, switches the state to Back.
        Play("drag GameUI/Joystick/Knob 0 -40", "wait 0.1");
        Assert.Equal(State.Back, MouseState());
        Play("release GameUI/Joystick/Knob", "wait 0.1");
        Assert.Equal(State.Stop, MouseState());
    }

    [Fact]
    public void RunLastsThreeSecondsAndCoolsDownForTen()
    {
        Open("Level1");
        // A forward drag comes first, and the Run click prints the interstitial. 1.5 s of running
        // along the zero heading reaches z = 3, which is 2 per second.
        Play("drag GameUI/Joystick/Knob 0 40", "click GameUI/Skill/Run", "wait 1.5");
        Assert.Contains("> click GameUI/Skill/Run\nANDTOOL:插屏\n[android] ChaPing()", Output);
        Assert.Equal(State.Run, MouseState());
        Assert.InRange(GameObject.Find("Player").transform.position.z, 2.99f, 3.01f);
        Assert.False(Get<Button>("GameUI/Skill/Run").interactable);
        // The cooldown is 10 s. After 1.5 s, 8.5 s are left, shown as 9 with the mask at 8.5 / 10
        // = 0.85.
        Assert.Equal("9", Get<Text>("GameUI/Skill/Run/time").text);
        Assert.Equal(0.85f, Get<Image>("GameUI/Skill/Run/mask").fillAmount, 2);
        Play("wait 2");
        // At 3.5 s the three-second run is over, and with the drag still held the state falls back
        // to Walk.
        Assert.Equal(State.Walk, MouseState());
        Play("wait 6");
        // At 9.5 s the button is still off. By 10.1 s it works again and the counter is empty.
        Assert.False(Get<Button>("GameUI/Skill/Run").interactable);
        Play("wait 0.6");
        Assert.True(Get<Button>("GameUI/Skill/Run").interactable);
        Assert.Equal("", Get<Text>("GameUI/Skill/Run/time").text);
    }

    [Fact]
    public void JumpPushesUpOnceUntilATouch()
    {
        Open("Level1");
        Rigidbody body = GameObject.Find("Player").GetComponent<Rigidbody>();
        Play("click GameUI/Jump");
        Assert.Equal(State.Jump, MouseState());
        // A jump sets the vertical velocity to 4.4, and a second click before any touch changes
        // nothing.
        Assert.Equal(4.4f, body.velocity.y, 3);
        Play("click GameUI/Jump");
        Assert.Equal(4.4f, body.velocity.y, 3);
        // A touch ends the jump, and one 0.02 s frame later the state is Stop. The next jump then
        // reads 8.8, double a single push.
        Play("touch AllCheeses/Cheese_1", "wait 0.02");
        Assert.Equal(State.Stop, MouseState());
        Play("click GameUI/Jump");
        Assert.Equal(8.8f, body.velocity.y, 3);
    }

    [Fact]
    public void CheesesCountAndTheTenthWins()
    {
        Open("Level1");
        // At 2.5 s the touched cheese is hidden, counted as 1/10, and plays the pick sound.
        Play("wait 2.5", "touch AllCheeses/Cheese_3");
        Assert.False(Shown("AllCheeses/Cheese_3"));
        Assert.Equal("1/10", Get<Text>(Count).text);
        Assert.EndsWith("[audio] effect pickcheese (volume 1)\n", Output);
        Win();
        Assert.True(Shown("GameUI/Success"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("[audio] effect wingame", Output);
        // The best time is the whole seconds played, 2 after 2.5 s. Level 1 unlocks level 2 and
        // mouse 5.
        Assert.Equal(2, PlayerPrefs.GetInt("best_score"));
        Assert.Equal(new[] { "Level2LockState", "Mouse5LockState" }, Unlocked());
    }

    [Theory]
    [InlineData(2, 500, 2, new[] { "Level3LockState", "Mouse6LockState" })]
    [InlineData(3, 1, 1, new[] { "Mouse7LockState" })]
    public void WinningUnlocksByLevelAndKeepsTheShorterBestTime(int level, int savedBest, int best, string[] unlocked)
    {
        // Level 2 unlocks level 3 and mouse 6, and level 3 unlocks only mouse 7. A saved best of
        // 500 gives way to 2, while a saved 1 stays, so the shorter time is kept.
        PlayerPrefs.SetInt("best_score", savedBest);
        Open("Level" + level);
        Play("wait 2.5");
        Win();
        Assert.Equal(unlocked, Unlocked());
        Assert.Equal(best, PlayerPrefs.GetInt("best_score"));
    }

    [Fact]
    public void CatBitesEverySecondUntilTheBloodRunsOut()
    {
        Open("Level1");
        Play("wait 5");
        // Without input, the cat is biting by 5 s and one bite has taken 0.1 off the blood. By 30
        // s the blood is gone and the level has failed.
        Assert.True(Get<Animator>("Cat").GetBool("Attack"));
        Assert.Equal(0.9f, Get<Image>(Blood).fillAmount, 3);
        Assert.Contains("[audio] effect hurt", Output);
        Play("wait 25");
        Assert.True(Shown("GameUI/Failed"));
        Assert.Contains("[audio] effect losegame", Output);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ClockTicksAndFailsPast600Seconds()
    {
        Open("Level1");
        Play("wait 2.5");
        // The clock shows whole seconds: 2.5 s reads 00:02 and 11.5 s reads 00:11.
        Assert.Equal("00:02", Get<Text>(Clock).text);
        Play("wait 9");
        Assert.Equal("00:11", Get<Text>(Clock).text);
        Assert.False(Shown("GameUI/Failed"));
        // Timer is set to 600 by hand, and the next 0.02 s frame takes it past 600, which fails
        // the level.
        GameUIScript.Instance.Timer = 600;
        Play("wait 0.02");
        Assert.True(Shown("GameUI/Failed"));
    }

    [Fact]
    public void MenuPausesContinuesReplaysAndExits()
    {
        Open("Level1");
        // Touching a cheese first gives the replay something to undo.
        Play("touch AllCheeses/Cheese_1", "click GameUI/Top/MenuButton");
        // The menu click plays the button sound, then asks for the interstitial, and pauses with
        // timeScale 0.
        Assert.EndsWith("[audio] effect button (volume 1)\nANDTOOL:插屏\n[android] ChaPing()\n", Output);
        Assert.True(Shown("GameUI/Menu"));
        Assert.Equal(0, Time.timeScale);
        Play("click " + Menu + "ContinueBtn");
        Assert.False(Shown("GameUI/Menu"));
        Assert.Equal(1, Time.timeScale);
        // Replay closes the menu, resets the count to 0/10, shows Cheese_1 again and unpauses.
        Play("click GameUI/Top/MenuButton", "click " + Menu + "RePlayBtn_M");
        Assert.False(Shown("GameUI/Menu"));
        Assert.Equal("0/10", Get<Text>(Count).text);
        Assert.True(Shown("AllCheeses/Cheese_1"));
        Assert.Equal(1, Time.timeScale);
        Play("click GameUI/Top/MenuButton", "click " + Menu + "ExitBtn_M", "wait 0.1");
        Assert.Equal("LevelChoose", Scene);
    }

    [Fact]
    public void MenuSwitchesFlipMusicAndSound()
    {
        Open("Level1");
        Play("click GameUI/Top/MenuButton", "click " + Menu + "MusicBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.Equal(new[] { "On" }, ShownChildren(Menu + "MusicBtn"));
        Assert.Contains("[audio] play", Output);
        Play("click " + Menu + "MusicBtn");
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.Equal(new[] { "Off" }, ShownChildren(Menu + "MusicBtn"));
        Assert.EndsWith("[audio] stop \n", Output);
        Play("click " + Menu + "SoundBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(new[] { "On" }, ShownChildren(Menu + "SoundBtn"));
        Play("click " + Menu + "SoundBtn", "click " + Menu + "ContinueBtn");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal(new[] { "Off" }, ShownChildren(Menu + "SoundBtn"));
        // With sound back at 0, the Continue click's button effect plays at volume 0, so the sound
        // pref sets the effect volume.
        Assert.EndsWith("[audio] effect button (volume 0)\n", Output);
    }

    [Fact]
    public void TipsPauseAndHideTheViewButtonUntilClosed()
    {
        Open("Level1");
        Play("click GameUI/Top/TipButton");
        // The tips panel pauses the game and hides the view button, and Close undoes both.
        Assert.True(Shown("GameUI/Tips"));
        Assert.False(Shown("GameUI/Jump/ViewChangeButton"));
        Assert.Equal(0, Time.timeScale);
        Play("click GameUI/Tips/TipUI/Close");
        Assert.False(Shown("GameUI/Tips"));
        Assert.True(Shown("GameUI/Jump/ViewChangeButton"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ViewButtonTogglesTheFirstPersonCameraAndTheAnswerUnlocksIt()
    {
        Open("Level1");
        Play("click GameUI/Jump/ViewChangeButton");
        Assert.True(Shown("FirstContralCamera"));
        Play("click GameUI/Jump/ViewChangeButton");
        Assert.False(Shown("FirstContralCamera"));
        // ViewChangeAdSuccess sent to GameUI saves ChangeViewLockState 1 and hides CaLock.
        GameObject.Find("GameUI").SendMessage("ViewChangeAdSuccess");
        Assert.Equal(1, PlayerPrefs.GetInt("ChangeViewLockState"));
        Assert.False(Shown("GameUI/Jump/ViewChangeButton/CaLock"));
    }

    [Theory]
    [InlineData(1, 2)]
    [InlineData(2, 3)]
    [InlineData(3, 1)]
    public void NextLevelUnlocksAndLoadsIt(int level, int next)
    {
        Open("Level" + level);
        Win();
        // Next level saves the following level, wrapping from 3 to 1, and goes through LoadScene.
        Play("click GameUI/Success/NextLevelBtn", "wait 0.1");
        Assert.Equal(next, PlayerPrefs.GetInt("level"));
        Assert.Equal("LoadScene", Scene);
    }

    [Fact]
    public void SuccessPanelReplaysOrExits()
    {
        Open("Level1");
        Win();
        // Replay clears the panel, the count and the pause, so a second Win works in the same
        // scene.
        Play("click GameUI/Success/RePlayBtn_V");
        Assert.False(Shown("GameUI/Success"));
        Assert.Equal("0/10", Get<Text>(Count).text);
        Assert.Equal(1, Time.timeScale);
        Win();
        Play("click GameUI/Success/ExitBtn_V", "wait 0.1");
        Assert.Equal("LevelChoose", Scene);
    }

    [Fact]
    public void FailedPanelReplaysOrExits()
    {
        Open("Level1");
        // 30 s without input empties the blood, as in the cat test. Replay refills the bar to 1
        // and unpauses.
        Play("wait 30", "click GameUI/Failed/RePlayBtn_F");
        Assert.False(Shown("GameUI/Failed"));
        Assert.Equal(1, Get<Image>(Blood).fillAmount);
        Assert.Equal(1, Time.timeScale);
        Play("wait 30", "click GameUI/Failed/ExitBtn_F", "wait 0.1");
        Assert.Equal("LevelChoose", Scene);
    }

    private static State MouseState()
    {
        // The Animator sits on Player/Mouse_1, the mouse shown when no MouseType is saved, and its
        // StateIndex is cast to State.
        return (State)Get<Animator>("Player/Mouse_1").GetInteger("StateIndex");
    }

    private static void Win()
    {
        // The tenth touch is the one that wins.
        for (int cheese = 1; cheese <= 10; cheese++)
        {
            Play("touch AllCheeses/Cheese_" + cheese);
        }
    }

    private static string[] Unlocked()
    {
        // The win tests compare these keys in the order SavedPrefs yields them.
        return PlayerLoop.SavedPrefs.Where(pref => pref.Key.EndsWith("LockState")).Select(pref => pref.Key).ToArray();
    }
}
