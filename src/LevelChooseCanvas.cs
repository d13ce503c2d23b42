/*
 * Drives a two-step menu: pick one of three levels, then one of seven mice, then start loading.
 * Arrow buttons cycle a wrapping index and show only the matching child under Level_Choose or
 * Mouse_Choose. Picking a level stores "level" in PlayerPrefs and moves to the mouse panel through
 * UIChange. Picking a mouse stores "MouseType" and loads the LoadScene scene. Locked entries call
 * AndroidTool.single.CallAdEvent with a callback that saves a "…LockState" key as 1 and hides that
 * entry's lock overlay. Awake must run before Start, because Start uses the panels and sound
 * button that Awake looks up.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelChooseCanvas : MonoBehaviour
{
    /// <summary>
    /// Index of the shown level panel, from 0 to 2, where 0 is Level_1; the arrow handlers wrap it
    /// at both ends.
    /// </summary>
    private int CurrentLevel = 0;

    /// <summary>
    /// Index of the shown mouse panel, from 0 to 6; the child shown is Mouse_(CurrentMouse+1).
    /// </summary>
    private int CurrentMouse = 0;

    /// <summary>
    /// Its two children are toggled as a pair: child 0 marks the level step and child 1 marks the
    /// mouse step.
    /// </summary>
    private Transform Choose_Type;

    private Transform Level_Choose;
    //Level_1,2,3界面父类
    private GameObject Level_ChooseUI;
    private Button LeftBtn;
    private Button RightBtn;
    private Button Level_1_Btn;
    private Button Level_2_Btn;
    private Button Level_3_Btn;
    private Button Sound_Btn;

    private GameObject Sound_Gameobject;

    /// <summary>
    /// Cycles 1, 2, 3, 1 on every arrow click through CountNumForChapin.
    /// </summary>
    private int NumForChapin = 1;
    /// <summary>
    /// Mirrors the "music" PlayerPrefs value: true goes with MusicOnImage and false with
    /// MusicOffImage.
    /// </summary>
    private bool MusicOnOff = true;

    public Sprite MusicOnImage;
    public Sprite MusicOffImage;

    private Button Exit_Btn;

    //Chose鼠标界面父类
    private GameObject Mouse_ChooseUI;

    private Button ButtonLeftForMouse;
    private Button ButtonRightForMouse;

    private Button Mouse_1_Btn;
    private Button Mouse_2_Btn;
    private Button Mouse_3_Btn;
    private Button Mouse_4_Btn;
    private Button Mouse_5_Btn;
    private Button Mouse_6_Btn;
    private Button Mouse_7_Btn;

    /// <summary>
    /// Lock overlays counted from Level 2: entry 0 covers Level_2 and entry 1 covers Level_3, so at
    /// least two entries are needed.
    /// </summary>
    public List<GameObject> Lock_Level;

    /// <summary>
    /// Lock overlays counted from Mouse 2: entries 0 to 5 cover Mouse_2 to Mouse_7, so six entries
    /// are needed; Mouse_1 has no overlay.
    /// </summary>
    public List<GameObject> Lock_Mouse;
    /// <summary>
    /// Every path is looked up by name; if a child is missing, Find returns null and the
    /// GetComponent or gameObject call after it throws.
    /// </summary>
    private void Awake()
    {
        Choose_Type = transform.Find("Choose_Type");
        Level_Choose = transform.Find("Level_Choose");

        Level_ChooseUI = transform.Find("Level_Choose").gameObject;

        LeftBtn = transform.Find("Level_Choose/ButtonLeft").GetComponent<Button>();

        RightBtn = transform.Find("Level_Choose/ButtonRight").GetComponent<Button>();

        Level_1_Btn = transform.Find("Level_Choose/Level_1").GetComponent<Button>();

        Level_2_Btn = transform.Find("Level_Choose/Level_2").GetComponent<Button>();

        Level_3_Btn = transform.Find("Level_Choose/Level_3").GetComponent<Button>();

        Sound_Btn = transform.Find("SoundButton").GetComponent<Button>();
        Sound_Gameobject = transform.Find("SoundButton").gameObject;

        Exit_Btn = transform.Find("ExitButton").GetComponent<Button>();

        LeftBtn.onClick.AddListener(OnLeftButtonClick);

        RightBtn.onClick.AddListener(OnRightButtonClick);

        Level_1_Btn.onClick.AddListener(OnLevel_1BtnClick);

        Level_2_Btn.onClick.AddListener(OnLevel_2BtnClick);

        Level_3_Btn.onClick.AddListener(OnLevel_3BtnClick);

        Sound_Btn.onClick.AddListener(OnSoundBtnClick);

        Exit_Btn.onClick.AddListener(OnExitBtnClick);

        Mouse_ChooseUI = transform.Find("Mouse_Choose").gameObject;

        ButtonLeftForMouse = transform.Find("Mouse_Choose/ButtonLeftForMouse").GetComponent<Button>();
        ButtonRightForMouse = transform.Find("Mouse_Choose/ButtonRightForMouse").GetComponent<Button>();

        Mouse_1_Btn = transform.Find("Mouse_Choose/Mouse_1").GetComponent<Button>();
        Mouse_2_Btn = transform.Find("Mouse_Choose/Mouse_2").GetComponent<Button>();
        Mouse_3_Btn = transform.Find("Mouse_Choose/Mouse_3").GetComponent<Button>();
        Mouse_4_Btn = transform.Find("Mouse_Choose/Mouse_4").GetComponent<Button>();
        Mouse_5_Btn = transform.Find("Mouse_Choose/Mouse_5").GetComponent<Button>();
        Mouse_6_Btn = transform.Find("Mouse_Choose/Mouse_6").GetComponent<Button>();
        Mouse_7_Btn = transform.Find("Mouse_Choose/Mouse_7").GetComponent<Button>();

        ButtonLeftForMouse.onClick.AddListener(OnLeftChooseMouseClick);

        ButtonRightForMouse.onClick.AddListener(OnRightChooseMouseClick);

        Mouse_1_Btn.onClick.AddListener(OnMouse_1Click);
        Mouse_2_Btn.onClick.AddListener(OnMouse_2Click);
        Mouse_3_Btn.onClick.AddListener(OnMouse_3Click);
        Mouse_4_Btn.onClick.AddListener(OnMouse_4Click);
        Mouse_5_Btn.onClick.AddListener(OnMouse_5Click);
        Mouse_6_Btn.onClick.AddListener(OnMouse_6Click);
        Mouse_7_Btn.onClick.AddListener(OnMouse_7Click);



        // The menu starts in the level step, so the mouse-step marker is hidden here; UIChange
        // turns it on later.
        Choose_Type.GetChild(1).gameObject.SetActive(false);

        NumForChapin = 1;

    }

    private void Start()
    {
        // The mouse panel stays hidden until a level is chosen.
        Mouse_ChooseUI.SetActive(false);
        IniMusic();
        IniLockState();
    }

    /// <summary>
    /// A key equal to 1 hides the overlay; a missing key reads as the default 0, which leaves the
    /// entry locked.
    /// </summary>
    public void IniLockState()
    {
        if (PlayerPrefs.GetInt("Level2LockState", 0) == 1)
            Lock_Level[0].SetActive(false);
        else
            Lock_Level[0].SetActive(true);
        



        if (PlayerPrefs.GetInt("Level3LockState", 0) == 1)
            Lock_Level[1].SetActive(false);
        else
            Lock_Level[1].SetActive(true);



        if (PlayerPrefs.GetInt("Mouse2LockState", 0) == 1)
            Lock_Mouse[0].SetActive(false);
        else
            Lock_Mouse[0].SetActive(true);




        if (PlayerPrefs.GetInt("Mouse3LockState", 0) == 1)
            Lock_Mouse[1].SetActive(false);
        else
            Lock_Mouse[1].SetActive(true);



        if (PlayerPrefs.GetInt("Mouse4LockState", 0) == 1)
            Lock_Mouse[2].SetActive(false);
        else
            Lock_Mouse[2].SetActive(true);




        if (PlayerPrefs.GetInt("Mouse5LockState", 0) == 1)
            Lock_Mouse[3].SetActive(false);
        else
            Lock_Mouse[3].SetActive(true);




        if (PlayerPrefs.GetInt("Mouse6LockState", 0) == 1)
            Lock_Mouse[4].SetActive(false);
        else
            Lock_Mouse[4].SetActive(true);



        if (PlayerPrefs.GetInt("Mouse7LockState", 0) == 1)
            Lock_Mouse[5].SetActive(false);
        else
            Lock_Mouse[5].SetActive(true);
    }

    /// <summary>
    /// Example: 3 wraps back to 1.
    /// </summary>
    public void CountNumForChapin()
    {
        if(NumForChapin < 3)
        {
            NumForChapin = NumForChapin + 1;
        }
        else
        {
            NumForChapin = 1;
        }
    }

    public void OnLeftButtonClick()
    {
        AndroidTool.single.Ad2Func();
        AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.button, true, 1f);
        // Wraps to the left: from 0 (Level_1) it goes to 2, which shows Level_3.
        if (CurrentLevel > 0)
        {
            CurrentLevel = CurrentLevel - 1;

        }
        else
        {
            CurrentLevel = 2;
        }
        
        LevelChange(CurrentLevel);

        CountNumForChapin();
    }

    public void OnRightButtonClick()
    {
        AndroidTool.single.Ad2Func();
        AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.button, true, 1f);

        // Wraps to the right: from 2 it returns to 0.
        if (CurrentLevel < 2)
        {
            CurrentLevel = CurrentLevel + 1;
        }
        else 
            CurrentLevel = 0;
        LevelChange(CurrentLevel);

        CountNumForChapin();
    }

    /// <summary>
    /// Activates only the child named Level_(index+1) and hides the other two, so index 1 shows
    /// Level_2; an index outside 0 to 2 hides all three.
    /// </summary>
    public void LevelChange(int index)
    {
        AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.button, true, 1f);
        for (int i = 0; i < 3; i++)
        {
            if (i != index)
            {
                Level_Choose.Find("Level_"+(i+1)).gameObject.SetActive(false);
            }
            else
            {
                Level_Choose.Find("Level_" + (i + 1)).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Switches from the level step to the mouse step; CurrentMouse keeps its last value.
    /// </summary>
    public void UIChange()
    {
        AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.button, true, 1f);

        Level_ChooseUI.SetActive(false);

        Mouse_ChooseUI.SetActive(true);

        Choose_Type.GetChild(0).gameObject.SetActive(false);

        Choose_Type.GetChild(1).gameObject.SetActive(true);

    }

    public void OnLevel_1BtnClick()
    {
        AndroidTool.single.Ad2Func();
        AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.button, true, 1f);
        // LoadScene reads this key and builds the scene name "Level1" from it.
        PlayerPrefs.SetInt("level", 1);
        UIChange();
    }

    public void OnLevel_2BtnClick()
    {
        // When the level is unlocked, a click stores it and moves on. While it is locked, the
        // click requests the ad instead; Level_2AdSuccess only unlocks, so the player must click
        // again to choose the level.
        if (PlayerPrefs.GetInt("Level2LockState", 0) == 1)
        {
            AndroidTool.single.Ad2Func();
            PlayerPrefs.SetInt("level", 2);          
            UIChange();
        }else
        AndroidTool.single.CallAdEvent(AndroidToolEnum.Level_2, Level_2AdSuccess);
    }

    /// <summary>
    /// Persists the unlock so IniLockState keeps the overlay hidden on later visits.
    /// </summary>
    public void Level_2AdSuccess()
    {
        PlayerPrefs.SetInt("Level2LockState", 1);
        Lock_Level[0].SetActive(false);
    }

    /// <summary>
    /// Same flow as Level 2, using Level3LockState and Lock_Level[1].
    /// </summary>
    public void OnLevel_3BtnClick()
    {
        if (PlayerPrefs.GetInt("Level3LockState", 0) == 1)
        {
            AndroidTool.single.Ad2Func();
            PlayerPrefs.SetInt("level", 3);          
            UIChange();
        }else
        AndroidTool.single.CallAdEvent(AndroidToolEnum.Level_3, Level_3AdSuccess);

    }

    public void Level_3AdSuccess()
    {
        PlayerPrefs.SetInt("Level3LockState", 1);
        Lock_Level[1].SetActive(false);
    }

    /// <summary>
    /// Flips MusicOnOff, saves "music" as 0 or 1, and stops or starts the background music to match
    /// the new sprite.
    /// </summary>
    public void OnSoundBtnClick()
    {
        AndroidTool.single.Ad2Func();
        if (MusicOnOff == true)
        {
            PlayerPrefs.SetInt("music", 0);
            MusicOnOff = !MusicOnOff;
            AudioController.Instance.StopBGMusic();
            Sound_Gameobject.GetComponent<Image>().sprite = MusicOffImage;
        }
        else
        {
            PlayerPrefs.SetInt("music", 1);
            MusicOnOff = !MusicOnOff;
            AudioController.Instance.PlayBGMusic();
            Sound_Gameobject.GetComponent<Image>().sprite = MusicOnImage;

        }

    }

    public void IniMusic()
    {
        // GetInt without a default returns 0 for a missing key, so a first run takes the off
        // branch; any value other than 0 or 1 leaves MusicOnOff and the sprite as they were.
        if (PlayerPrefs.GetInt("music") == 1)
        {
            MusicOnOff = true;
            Sound_Gameobject.GetComponent<Image>().sprite = MusicOnImage;

        }
        else if (PlayerPrefs.GetInt("music") == 0)
        {

            Sound_Gameobject.GetComponent<Image>().sprite = MusicOffImage;
            MusicOnOff = false;
             
        }
    }



    public void OnExitBtnClick()
    {
        AndroidTool.single.Ad2Func();
        // Goes to the Home scene without changing any saved selection.
        SceneManager.LoadSceneAsync("Home");

    }

    public void OnLeftChooseMouseClick()
    {
        AndroidTool.single.Ad2Func();
        AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.button, true, 1f);

        // From 0 (Mouse_1) this wraps to 6 and shows Mouse_7; both branches then show only
        // Mouse_(CurrentMouse+1).
        if (CurrentMouse > 0)
        {
            CurrentMouse = CurrentMouse - 1;

            for(int i = 0; i < 7; i++)
            {
                if(CurrentMouse == i)
                {
                    transform.Find("Mouse_Choose/Mouse_" + (i+1)).gameObject.SetActive(true);
                }
                else
                {
                    transform.Find("Mouse_Choose/Mouse_" + (i + 1)).gameObject.SetActive(false);
                }
            }
        }
        else
        {
            CurrentMouse = 6;
            for (int i = 0; i < 7; i++)
            {
                if (CurrentMouse == i)
                {
                    transform.Find("Mouse_Choose/Mouse_" + (i + 1)).gameObject.SetActive(true);
                }
                else
                {
                    transform.Find("Mouse_Choose/Mouse_" + (i + 1)).gameObject.SetActive(false);
                }
            }
        }
        CountNumForChapin();
    }

    public void OnRightChooseMouseClick()
    {
        AndroidTool.single.Ad2Func();
        AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.button, true, 1f);

        // From 6 this wraps to 0; otherwise it steps to the next mouse.
        if (CurrentMouse < 6)
        {
            CurrentMouse = CurrentMouse + 1;

            for(int i = 0; i < 7; i++)
            {
                if (CurrentMouse == i)
                {
                    transform.Find("Mouse_Choose/Mouse_" + (i + 1)).gameObject.SetActive(true);
                }
                else
                {
                    transform.Find("Mouse_Choose/Mouse_" + (i + 1)).gameObject.SetActive(false);
                }
            }
        }
        else
        {
            CurrentMouse = 0;
            for (int i = 0; i < 7; i++)
            {
                if (CurrentMouse == i)
                {
                    transform.Find("Mouse_Choose/Mouse_" + (i + 1)).gameObject.SetActive(true);
                }
                else
                {
                    transform.Find("Mouse_Choose/Mouse_" + (i + 1)).gameObject.SetActive(false);
                }
            }
        }

        CountNumForChapin();
    }

    /// <summary>
    /// The LoadScene scene then loads Level&lt;level&gt;, using the saved "level" key.
    /// </summary>
    public void LoadLevel()
    {
        SceneManager.LoadSceneAsync("LoadScene");
    }
    /// <summary>
    /// Mouse 1 has no lock check, so it can always be chosen.
    /// </summary>
    public void OnMouse_1Click()
    {
        OnMouseChoosed(1);
    }

    public void OnMouse_2Click()
    {
        // A locked mouse from 2 to 4 requests an ad; the callback only unlocks it, so a second
        // click is needed to choose it.
        if (PlayerPrefs.GetInt("Mouse2LockState", 0) == 1)
            OnMouseChoosed(2);
        else
            AndroidTool.single.CallAdEvent(AndroidToolEnum.Mouse_2, Mouse_2AdSuccess);
    }

    /// <summary>
    /// Persists the Mouse 2 unlock and hides Lock_Mouse[0].
    /// </summary>
    public void Mouse_2AdSuccess()
    {
        PlayerPrefs.SetInt("Mouse2LockState", 1);
        Lock_Mouse[0].SetActive(false);
    }

    public void OnMouse_3Click()
    {
        if (PlayerPrefs.GetInt("Mouse3LockState", 0) == 1)
            OnMouseChoosed(3);
        else
        AndroidTool.single.CallAdEvent(AndroidToolEnum.Mouse_3, Mouse_3AdSuccess);

    }

    public void Mouse_3AdSuccess()
    {
        PlayerPrefs.SetInt("Mouse3LockState", 1);
        Lock_Mouse[1].SetActive(false);
    }

    public void OnMouse_4Click()
    {
        if (PlayerPrefs.GetInt("Mouse4LockState", 0) == 1)
            OnMouseChoosed(4);
        else
        AndroidTool.single.CallAdEvent(AndroidToolEnum.Mouse_4, Mouse_4AdSuccess);

    }

    public void Mouse_4AdSuccess()
    {
        PlayerPrefs.SetInt("Mouse4LockState", 1);
        Lock_Mouse[2].SetActive(false);
    }

    /// <summary>
    /// Mice 5 to 7 act only when their key is already 1; while they are locked the click does
    /// nothing.
    /// </summary>
    public void OnMouse_5Click()
    {
        if (PlayerPrefs.GetInt("Mouse5LockState", 0) == 1)
            OnMouseChoosed(5);
    }

    public void OnMouse_6Click()
    {
        if (PlayerPrefs.GetInt("Mouse6LockState", 0) == 1)
            OnMouseChoosed(6);
    }
    public void OnMouse_7Click()
    {
        if (PlayerPrefs.GetInt("Mouse7LockState", 0) == 1)
            OnMouseChoosed(7);
    }


    /// <summary>
    /// Index comes 1-based from the click handlers and is stored zero-based, so Mouse_3 saves
    /// MouseType 2. The scene load is started before the key is written, within the same call.
    /// </summary>
    public void  OnMouseChoosed(int Index)
    {
        AndroidTool.single.Ad2Func();
        AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.button, true, 1f);
        LoadLevel();
        PlayerPrefs.SetInt("MouseType", Index - 1);



    }

}
