/*
 * Builds each scene's objects on demand. Register maps scene names to builder methods, and
 * PlayerLoop.LoadScene later calls the builder for its scene. Builders create objects with new
 * GameObject, which makes them roots; Ui and Buttons add a RectTransform and a parent, and
 * inspector fields are then set by hand. Scripts created during a load get Awake only after the
 * whole layout is built, so each field is filled before any script can read it. Levels 1 to 3
 * share one layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The six scenes, as the Unity editor would hold them: exactly the objects, components and inspector
/// fields that the game's scripts look up. Art is blank: a sprite is only a name.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        PlayerLoop.Register("Home", Home);
        PlayerLoop.Register("LevelChoose", LevelChoose);
        // The scene named LoadScene is the loading screen, built by Loading around a LoadScene
        // script.
        PlayerLoop.Register("LoadScene", Loading);
        for (int level = 1; level <= 3; level++)
        {
            PlayerLoop.Register("Level" + level, Level);
        }
    }

    private static void Home()
    {
        // A plain root object, not UI.
        new GameObject("AudioManager", typeof(AudioManagerment));
        GameObject canvas = Ui("Canvas", null, typeof(HomeCanvaS));
        Ui("Button_startGame", canvas, typeof(Button));
        // The Text sits on the inner of two objects both named BestScore. A search by the bare
        // name reaches the outer one first, because parents are visited before children.
        Ui("BestScore", Ui("BestScore", canvas), typeof(Text));
        Buttons(canvas, "QuitGame", "Kefu", "MoreGame");
    }

    private static void LevelChoose()
    {
        GameObject canvas = Ui("Canvas", null, typeof(LevelChooseCanvas));
        LevelChooseCanvas script = canvas.GetComponent<LevelChooseCanvas>();
        script.MusicOnImage = new Sprite { name = "MusicOn" };
        script.MusicOffImage = new Sprite { name = "MusicOff" };
        GameObject titles = Ui("Choose_Type", canvas);
        Ui("LevelTitle", titles);
        Ui("MouseTitle", titles);
        GameObject levels = Ui("Level_Choose", canvas);
        Buttons(levels, "ButtonLeft", "ButtonRight");
        // With three levels the list holds two locks, for Level_2 and Level_3; Level_1 stays shown
        // and unlocked.
        script.Lock_Level = Choices(levels, "Level_", 3);
        Ui("SoundButton", canvas, typeof(Button), typeof(Image));
        Ui("ExitButton", canvas, typeof(Button));
        GameObject mice = Ui("Mouse_Choose", canvas);
        Buttons(mice, "ButtonLeftForMouse", "ButtonRightForMouse");
        // Seven mice give six locks, for Mouse_2 to Mouse_7.
        script.Lock_Mouse = Choices(mice, "Mouse_", 7);
    }

    private static void Loading()
    {
        GameObject canvas = Ui("Canvas", null, typeof(LoadScene));
        LoadScene script = canvas.GetComponent<LoadScene>();
        script.progress = Ui("Progress", canvas, typeof(Text)).GetComponent<Text>();
        script.ProgressImg = Ui("ProgressBar", canvas, typeof(Image)).GetComponent<Image>();
    }

    private static void Level()
    {
        // Camera.main looks for an active camera with this tag, so the second camera is never
        // main.
        new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
        new GameObject("FirstContralCamera", typeof(Camera));
        GameObject player = new GameObject("Player", typeof(MouseObject), typeof(Rigidbody));
        for (int mouse = 1; mouse <= 7; mouse++)
        {
            // Seven models, Mouse_1 to Mouse_7, each with its own Animator, sit under the player.
            new GameObject("Mouse_" + mouse, typeof(Animator)).transform.parent = player.transform;
        }
        // The cat starts 10 units from the origin along z.
        new GameObject("Cat", typeof(CatObject), typeof(NavMeshAgent), typeof(Animator)).transform.position = new Vector3(0, 0, 10);
        GameObject cheeses = new GameObject("AllCheeses");
        for (int cheese = 1; cheese <= 10; cheese++)
        {
            GameObject cheeseObj = new GameObject("Cheese_" + cheese, typeof(Collider)) { tag = "Cheese" };
            cheeseObj.transform.parent = cheeses.transform;
        }

        GameObject gameUI = Ui("GameUI", null, typeof(GameUIScript));
        gameUI.GetComponent<GameUIScript>().spritesTips = new[] { "Tip1", "Tip2", "Tip3" }.Select(tip => new Sprite { name = tip }).ToList();
        GameObject top = Ui("Top", gameUI);
        Ui("CheeseCount", Ui("Score_Cheese", top), typeof(Text));
        Ui("BloodImg", Ui("BloodBG", top), typeof(Image));
        Ui("MenuButton", top, typeof(Button));
        Ui("TimeCount", Ui("Time_img", top), typeof(Text));
        Ui("TipButton", top, typeof(Button));
        // These are nested: the Jump button holds ViewChangeButton, which holds CaLock.
        Ui("CaLock", Ui("ViewChangeButton", Ui("Jump", gameUI, typeof(Button)), typeof(Button)));
        GameObject tip = Ui("TipUI", Ui("Tips", gameUI));
        Ui("Close", tip, typeof(Button));
        Ui("TipImage", tip, typeof(Image));
        GameObject menu = Ui("AllMenu", Ui("Menu", gameUI));
        // Each of the music and sound buttons gets On and Off children.
        foreach (GameObject onOff in Buttons(menu, "MusicBtn", "SoundBtn"))
        {
            Ui("On", onOff);
            Ui("Off", onOff);
        }
        Buttons(menu, "ExitBtn_M", "RePlayBtn_M", "ContinueBtn");
        Buttons(Ui("Success", gameUI), "ExitBtn_V", "RePlayBtn_V", "NextLevelBtn");
        Buttons(Ui("Failed", gameUI), "ExitBtn_F", "RePlayBtn_F");
        // The Run button sits under Skill, which carries the cooldown script, and holds a mask
        // image and a time text.
        GameObject run = Ui("Run", Ui("Skill", gameUI, typeof(SkillCDUpdatce)), typeof(Button));
        Ui("mask", run, typeof(Image));
        Ui("time", run, typeof(Text));
        GameObject joystick = Ui("Joystick", gameUI);
        // This is the only rect given a size.
        joystick.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 200);
        Ui("Knob", joystick, typeof(EasyTouch));
    }

    // A UI object: it has a RectTransform.
    private static GameObject Ui(string name, GameObject parent, params Type[] components)
    {
        // RectTransform is a Transform, so the GameObject constructor uses it as the object's
        // transform rather than adding a plain one.
        GameObject ui = new GameObject(name, components.Prepend(typeof(RectTransform)).ToArray());
        if (parent != null)
        {
            // Without a parent, the object stays a root.
            ui.transform.parent = parent.transform;
        }
        return ui;
    }

    private static GameObject[] Buttons(GameObject parent, params string[] names)
    {
        // Returns the buttons in the order of the names.
        return names.Select(name => Ui(name, parent, typeof(Button))).ToArray();
    }

    // Buttons name1 .. nameCount: the first shown, each other one hidden and holding a Lock. Gives the locks.
    private static List<GameObject> Choices(GameObject parent, string name, int count)
    {
        List<GameObject> locks = new List<GameObject>();
        // Skip(1) leaves the first choice out, so a count of 1 gives an empty list.
        foreach (GameObject choice in Buttons(parent, Enumerable.Range(1, count).Select(number => name + number).ToArray()).Skip(1))
        {
            // A hidden choice is not found by a search by name.
            choice.SetActive(false);
            locks.Add(Ui("Lock", choice));
        }
        return locks;
    }
}
