using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the engine stand-in's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine stand-in with the example's scenes, plays the example's
/// typed commands and reads what the game printed.
/// </summary>
public abstract class GameTest
{
    private readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        PlayerLoop.Reset();
        Scenes.Register();
        MouseObject.Direct = Vector2.zero;
        SkillCDUpdatce.isRun = false;
        Console.SetOut(output);
    }

    protected string Output
    {
        get { return output.ToString(); }
    }

    protected static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    /// <summary>
    /// Loads the scene and runs its first frame.
    /// </summary>
    protected static void Open(string scene)
    {
        PlayerLoop.LoadScene(scene);
        PlayerLoop.Frame();
    }

    protected static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.Run(command);
        }
    }

    protected static T Get<T>(string path)
    {
        return GameObject.Find(path).GetComponent<T>();
    }

    protected static bool Shown(string path)
    {
        return GameObject.Find(path) != null;
    }

    /// <summary>
    /// The names of the active children of the object at path, shown or not itself.
    /// </summary>
    protected static string[] ShownChildren(string path)
    {
        string[] parts = path.Split('/', 2);
        Transform root = PlayerLoop.Roots.First(found => found.name == parts[0]).transform;
        Transform node = parts.Length == 1 ? root : root.Find(parts[1]);
        return Enumerable.Range(0, node.childCount).Select(node.GetChild).Where(child => child.gameObject.activeSelf).Select(child => child.name).ToArray();
    }

    /// <summary>
    /// The ad service's answer that a video was watched: only a test plays it.
    /// </summary>
    protected static void AdWatched(string code)
    {
        GameObject.Find("AndroidObj").SendMessage("AdSuccessCallBack", code);
    }
}
