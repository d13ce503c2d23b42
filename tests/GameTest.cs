using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine stand-in and reads what the game printed.
/// </summary>
public abstract class GameTest
{
    private readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        PlayerLoop.Reset();
        Console.SetOut(output);
    }

    protected string Output
    {
        get { return output.ToString(); }
    }

    /// <summary>
    /// The ad service's answer that a video was watched: only a test plays it.
    /// </summary>
    protected static void AdWatched(string code)
    {
        GameObject.Find("AndroidObj").SendMessage("AdSuccessCallBack", code);
    }
}
