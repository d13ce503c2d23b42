/*
 * Starts every test in LevelChoose, reached from Home, then clicks through the level and mouse
 * carousels, where one entry shows between two arrows. A locked entry prints a GameVideo1 call and
 * opens only once AdWatched sends its code back; mice 5 to 7 open only once their LockState pref
 * is 1. Results are read from the level and MouseType prefs and from the scene that becomes
 * active.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelChooseTests : GameTest
{
    /// <summary>
    /// The wait lets the load started by the click finish before any test runs.
    /// </summary>
    public LevelChooseTests()
    {
        Open("Home");
        Play("click Canvas/Button_startGame", "wait 0.1");
    }

    [Fact]
    public void LevelCarouselWrapsBothWays()
    {
        Play("click Canvas/Level_Choose/ButtonLeft");
        // From level 1, left wraps to level 3, and two rights go 3 → 1 → 2. The arrows stay listed
        // because only the shown level changes.
        Assert.Equal(new[] { "ButtonLeft", "ButtonRight", "Level_3" }, ShownChildren("Canvas/Level_Choose"));
        Play("click Canvas/Level_Choose/ButtonRight", "click Canvas/Level_Choose/ButtonRight");
        Assert.Equal(new[] { "ButtonLeft", "ButtonRight", "Level_2" }, ShownChildren("Canvas/Level_Choose"));
    }

    [Fact]
    public void Level1OpensTheMouseChooser()
    {
        Play("click Canvas/Level_Choose/Level_1");
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        // Picking level 1 saves it and brings up the mouse carousel beside the title, sound and
        // exit buttons.
        Assert.Equal(new[] { "Choose_Type", "SoundButton", "ExitButton", "Mouse_Choose" }, ShownChildren("Canvas"));
        Assert.Equal(new[] { "MouseTitle" }, ShownChildren("Canvas/Choose_Type"));
    }

    [Theory]
    [InlineData("ButtonRight", 2)]
    [InlineData("ButtonLeft", 3)]
    public void LockedLevelOpensOnlyOnTheActivitysAnswer(string arrow, int level)
    {
        string path = "Canvas/Level_Choose/Level_" + level;
        Play("click Canvas/Level_Choose/" + arrow, "click " + path);
        // Right of level 1 is level 2 and left is level 3. The code sent is the level minus one,
        // so 1 and 2. Until the answer, the lock shows and the saved state stays 0.
        Assert.EndsWith("[android] GameVideo1(" + (level - 1) + ")\n", Output);
        Assert.True(Shown(path + "/Lock"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level" + level + "LockState"));

        AdWatched((level - 1).ToString());
        Assert.False(Shown(path + "/Lock"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level" + level + "LockState"));
        // Once unlocked, the same click saves the level and opens the mouse chooser.
        Play("click " + path);
        Assert.Equal(level, PlayerPrefs.GetInt("level"));
        Assert.True(Shown("Canvas/Mouse_Choose"));
    }

    [Fact]
    public void MusicButtonTogglesTheMusicAndItsSprite()
    {
        Play("click Canvas/SoundButton");
        // Each click flips the music pref and the button's sprite. Here the first click turns
        // music to 1 and plays, and the second turns it back to 0 and stops.
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.Equal("MusicOn", Get<Image>("Canvas/SoundButton").sprite.name);
        Assert.EndsWith("[audio] play backmusic (volume 1)\n", Output);
        Play("click Canvas/SoundButton");
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.Equal("MusicOff", Get<Image>("Canvas/SoundButton").sprite.name);
        Assert.EndsWith("[audio] stop backmusic\n", Output);
    }

    [Fact]
    public void ExitGoesBackHome()
    {
        Play("click Canvas/ExitButton", "wait 0.1");
        Assert.Equal("Home", Scene);
    }

    [Fact]
    public void MouseCarouselWrapsBothWays()
    {
        Play("click Canvas/Level_Choose/Level_1", "click Canvas/Mouse_Choose/ButtonLeftForMouse");
        // Seven mice: left from Mouse_1 wraps to Mouse_7, and two rights go 7 → 1 → 2.
        Assert.Equal(new[] { "ButtonLeftForMouse", "ButtonRightForMouse", "Mouse_7" }, ShownChildren("Canvas/Mouse_Choose"));
        Play("click Canvas/Mouse_Choose/ButtonRightForMouse", "click Canvas/Mouse_Choose/ButtonRightForMouse");
        Assert.Equal(new[] { "ButtonLeftForMouse", "ButtonRightForMouse", "Mouse_2" }, ShownChildren("Canvas/Mouse_Choose"));
    }

    [Fact]
    public void Mouse1OpensTheLoadingScreen()
    {
        Play("click Canvas/Level_Choose/Level_1", "click Canvas/Mouse_Choose/Mouse_1", "wait 0.1");
        // MouseType is the mouse number minus one, so Mouse_1 saves 0. The default of -1 shows the
        // key was really written.
        Assert.Equal(0, PlayerPrefs.GetInt("MouseType", -1));
        Assert.Equal("LoadScene", Scene);
    }

    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void LockedMouseOpensOnlyOnTheActivitysAnswer(int mouse)
    {
        string path = ShowMouse(mouse);
        Play("click " + path, "wait 0.1");
        // Mouse n sends code n + 1, so 3 for Mouse_2 and 5 for Mouse_4. The echoed wait right
        // after the call shows that no load followed.
        Assert.EndsWith("[android] GameVideo1(" + (mouse + 1) + ")\n> wait 0.1\n", Output);
        Assert.True(Shown(path + "/Lock"));
        Assert.Equal("LevelChoose", Scene);

        AdWatched((mouse + 1).ToString());
        Assert.False(Shown(path + "/Lock"));
        Play("click " + path, "wait 0.1");
        // Once answered, the click saves MouseType n − 1 and opens LoadScene, as for Mouse_1.
        Assert.Equal(mouse - 1, PlayerPrefs.GetInt("MouseType"));
        Assert.Equal("LoadScene", Scene);
    }

    [Theory]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    public void MouseWonByLevelsOpensOnlyOnceWon(int mouse)
    {
        string path = ShowMouse(mouse);
        string before = Output;
        Play("click " + path, "wait 0.1");
        // A still-locked mouse from 5 to 7 prints nothing but the echoed commands: no activity
        // call and no sound.
        Assert.Equal(before + "> click " + path + "\n> wait 0.1\n", Output);
        Assert.Equal("LevelChoose", Scene);

        // Saving the LockState directly gives the same state a won level leaves behind.
        PlayerPrefs.SetInt("Mouse" + mouse + "LockState", 1);
        Play("click " + path, "wait 0.1");
        Assert.Equal(mouse - 1, PlayerPrefs.GetInt("MouseType"));
        Assert.Equal("LoadScene", Scene);
    }

    [Fact]
    public void LocksShowWhereTheSavedStateIsNotOne()
    {
        PlayerPrefs.SetInt("Level3LockState", 1);
        PlayerPrefs.SetInt("Mouse4LockState", 1);
        // The prefs are set before the scene opens because the locks are read when it starts.
        Open("LevelChoose");
        LevelChooseCanvas canvas = Get<LevelChooseCanvas>("Canvas");
        // Lock_Level covers levels 2 and 3, and Lock_Mouse covers mice 2 to 7. So Level3LockState
        // 1 hides the second level lock, and Mouse4LockState 1 hides the third mouse lock.
        Assert.Equal(new[] { true, false }, canvas.Lock_Level.Select(shown => shown.activeSelf));
        Assert.Equal(new[] { true, true, false, true, true, true }, canvas.Lock_Mouse.Select(shown => shown.activeSelf));
    }

    [Fact]
    public void LoadingClimbsTo99AndOpensTheChosenLevel()
    {
        PlayerPrefs.SetInt("level", 2);
        Open("LoadScene");
        Play("wait 0.1");
        // After 0.1 s the text already reads 99 % and the bar 0.99, and both hold there.
        Assert.Equal("99 %", Get<Text>("Canvas/Progress").text);
        Assert.Equal(0.99f, Get<Image>("Canvas/ProgressBar").fillAmount);
        Play("wait 1.4");
        // The chosen level is not yet open 1.5 s in, but by 1.7 s Level2, taken from the level
        // pref, is active.
        Assert.Equal("LoadScene", Scene);
        Play("wait 0.2");
        Assert.Equal("Level2", Scene);
    }

    // Level 1's mouse chooser, turned to the given mouse; gives its path.
    private static string ShowMouse(int mouse)
    {
        // Level 1 opens without an answer. From Mouse_1, mouse − 1 clicks right reach the wanted
        // mouse, so three clicks for Mouse_4.
        Play("click Canvas/Level_Choose/Level_1");
        for (int turn = 1; turn < mouse; turn++)
        {
            Play("click Canvas/Mouse_Choose/ButtonRightForMouse");
        }
        return "Canvas/Mouse_Choose/Mouse_" + mouse;
    }
}
