/*
 * Opens Home, presses its buttons and reads the best time, the active scene and the printed calls
 * to check what each button did.
 */
using UnityEngine.UI;
using Xunit;

public class HomeTests : GameTest
{
    [Fact]
    public void BestTimeShowsAsMinutesAndSeconds()
    {
        Open("Home");
        Assert.Equal("00:00", Get<Text>("Canvas/BestScore/BestScore").text);
        // 75 seconds reads as 01:15 only after Home is opened again, so the text is filled when
        // the scene starts.
        UnityEngine.PlayerPrefs.SetInt("best_score", 75);
        Open("Home");
        Assert.Equal("01:15", Get<Text>("Canvas/BestScore/BestScore").text);
    }

    [Fact]
    public void StartAsksAnInterstitialAndOpensTheChooser()
    {
        Open("Home");
        // The wait lets the asynchronous load finish. The interstitial is asked for before the
        // button sound plays.
        Play("click Canvas/Button_startGame", "wait 0.1");
        Assert.Contains("[android] ChaPing()\n[audio] effect button", Output);
        Assert.Equal("LevelChoose", Scene);
    }

    [Fact]
    public void QuitEndsTheRun()
    {
        Open("Home");
        // Run answers false for this click, and the quit line ends the output.
        Assert.False(Commands.Run("click Canvas/QuitGame"));
        Assert.EndsWith("[application] quit\n", Output);
    }

    [Theory]
    [InlineData("Kefu", "[android] KeFu()")]
    [InlineData("MoreGame", "[android] MoreGame()")]
    public void ServiceButtonsCallTheActivity(string button, string call)
    {
        Open("Home");
        Play("click Canvas/" + button);
        Assert.EndsWith(call + "\n", Output);
    }
}
