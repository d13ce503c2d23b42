/*
 * Drives the AndroidTool singleton and checks its printed output. CallAdEvent prints a GameVideo1
 * call with a code and keeps the callback under that code. AdWatched sends the code back through
 * AndroidObj, which runs the callback or throws.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class AndroidToolTests : GameTest
{
    [Fact]
    public void RewardedVideoRunsTheKeptCallbackOnlyOnTheAnswer()
    {
        int watched = 0;
        // Mouse_3 goes out as code 4. The callback is only kept, so watched stays 0 until the
        // answer arrives with that code.
        AndroidTool.single.CallAdEvent(AndroidToolEnum.Mouse_3, () => watched++);
        Assert.Same(AndroidTool.single, AndroidTool.Instance);
        Assert.Contains("[android] GameVideo1(4)", Output);
        Assert.Equal(0, watched);
        AdWatched("4");
        Assert.Equal(1, watched);
    }

    [Fact]
    public void AnswerWithNoCallbackOrABadCodeThrows()
    {
        AndroidTool.AdCallBack callBack = () => { };
        AndroidTool.single.CallAdEvent(AndroidToolEnum.Level_2, callBack);
        AndroidTool.single.RemoveEvent(AndroidToolEnum.Level_2, callBack);
        // The removed callback leaves code 1 with nothing to run, which throws Exception. "one"
        // fails as a number, and 42 has no entry, which throws KeyNotFoundException.
        Assert.Throws<Exception>(() => AdWatched("1"));
        Assert.Throws<FormatException>(() => AdWatched("one"));
        Assert.Throws<KeyNotFoundException>(() => AdWatched("42"));
    }

    [Fact]
    public void OtherCallsReachTheActivity()
    {
        AndroidTool.single.Ad2Func();
        AndroidTool.single.KeFu();
        AndroidTool.single.MoreGame();
        AndroidTool.single.Loading();
        // Some calls print their own line before the activity call, and Loading prints only its
        // own line.
        Assert.Equal("ANDTOOL:插屏\n[android] ChaPing()\nKefu\n[android] KeFu()\nMoreGame\n[android] MoreGame()\nloading\n", Output);
    }
}
