/*
 * Turns each line of standard input into one action on the running scenes. Main registers the
 * layouts, loads Home, then hands each line to Commands.Run until Run returns false or input ends.
 * Run splits a line into a command, a target found by its second word, and numbers from the
 * remaining words. It checks the line's shape, then runs frames, prints the screen, or calls a
 * pointer or collision handler on the target.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the Unity player's part for the game's scripts. It registers the scenes, loads
/// Home and passes on the player's typed commands, one a line, until `quit` or the end of input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // This must come first, because loading a scene runs the layout registered under that
        // scene's name.
        Scenes.Register();
        PlayerLoop.LoadScene("Home");
        string line;
        while ((line = Console.ReadLine()) != null && Commands.Run(line))
        {
        }
    }
}

public static class Commands
{
    /// <summary>
    /// Runs one command; false when the run ends (quit, or the game quit).
    /// </summary>
    public static bool Run(string line)
    {
        Console.WriteLine("> " + line);
        // Runs of spaces count as one separator. An empty line gives no words, so the command is
        // "" and the line is reported as unknown.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        // Find skips inactive objects, so a hidden target gives null and the "no active object"
        // line.
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        // A word that is not a number becomes NaN. With "drag Knob 10 x" the list is [10, NaN],
        // and the line is rejected below.
        float[] numbers = words.Skip(2).Select(word => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number) ? number : float.NaN).ToArray();
        if (command == "quit" && words.Length == 1)
        {
            // A quit with extra words is not a quit; it is reported as unknown.
            return false;
        }
        else if (command == "show" && words.Length == 1)
        {
            Show();
        }
        else if (command == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            // Whole frames of 0.02 s are run, so "wait 1" runs 50 frames.
            PlayerLoop.Run(seconds);
        }
        else if (!new[] { "click", "drag", "release", "touch" }.Contains(command) || words.Length != (command == "drag" ? 4 : 2) || numbers.Contains(float.NaN))
        {
            // A drag needs a target and two numbers (four words); the other three commands take
            // only a target. NaN is caught here because float equality treats NaN as equal to
            // itself.
            Console.WriteLine("unknown command: " + line);
        }
        else if (target == null)
        {
            Console.WriteLine("no active object at " + words[1]);
        }
        else if (command == "click" && target.GetComponent<Button>() != null)
        {
            target.GetComponent<Button>().OnPointerClick(new PointerEventData());
        }
        else if (command == "drag" && target.GetComponent<IDragHandler>() != null)
        {
            // The begin handler is optional. The drag stays open until a separate release command
            // sends OnEndDrag.
            target.GetComponent<IBeginDragHandler>()?.OnBeginDrag(new PointerEventData());
            target.GetComponent<IDragHandler>().OnDrag(new PointerEventData { position = new Vector2(numbers[0], numbers[1]) });
        }
        else if (command == "release" && target.GetComponent<IEndDragHandler>() != null)
        {
            target.GetComponent<IEndDragHandler>().OnEndDrag(new PointerEventData());
        }
        else if (command == "touch" && target.GetComponent<Collider>() != null && GameObject.Find("Player") is GameObject player)
        {
            // The touched object's collider is sent to the scripts on the active object named
            // Player. With no such object, the line falls through to "nothing to touch".
            player.SendMessage("OnCollisionEnter", new Collision(target.GetComponent<Collider>()));
        }
        else
        {
            Console.WriteLine("nothing to " + command + " at " + words[1]);
        }
        // Application.Quit sets this flag from inside a handler, so the input loop stops right
        // after the command that quit.
        return !PlayerLoop.QuitRequested;
    }

    // The screen as text: the active objects as a tree, then the saved settings and the time scale.
    private static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject root in PlayerLoop.Roots)
        {
            Show(root.transform, "");
        }
        Console.WriteLine("prefs " + string.Join(" ", PlayerLoop.SavedPrefs.Select(pref => pref.Key + "=" + pref.Value)));
        Console.WriteLine("timeScale " + PlayerLoop.Format(Time.timeScale));
    }

    private static void Show(Transform node, string indent)
    {
        // An inactive object hides its whole subtree, just as Find skips it.
        if (!node.gameObject.activeSelf)
        {
            return;
        }
        string line = indent + node.name;
        // UI objects print no world position.
        if (!(node is RectTransform))
        {
            line += " " + node.position;
        }
        Text text = node.GetComponent<Text>();
        if (text != null)
        {
            line += " \"" + text.text + "\"";
        }
        Image image = node.GetComponent<Image>();
        if (image != null)
        {
            line += " fill " + PlayerLoop.Format(image.fillAmount) + (image.sprite != null ? " sprite " + image.sprite.name : "");
        }
        Button button = node.GetComponent<Button>();
        if (button != null && !button.interactable)
        {
            line += " (not interactable)";
        }
        Animator animator = node.GetComponent<Animator>();
        if (animator != null)
        {
            // Parameters print in key order, since the animator keeps them sorted.
            line += string.Concat(animator.parameters.Select(parameter => " " + parameter.Key + "=" + parameter.Value));
        }
        Console.WriteLine(line);
        for (int child = 0; child < node.childCount; child++)
        {
            Show(node.GetChild(child), indent + "  ");
        }
    }
}
