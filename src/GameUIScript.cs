/*
 * Runs the in-level HUD. Awake finds every panel and button by hierarchy path and wires their
 * click handlers, and Start publishes the static Instance and resets the round through IniGame.
 * Each frame, Update advances the elapsed-time display and fails the round after 600 seconds,
 * while other scripts report cheese pickups and cat contact through OnCheesePicking and
 * OnCatAttacking. Winning, failing, and opening the menu or tips pause play by setting
 * Time.timeScale to 0; continuing, closing the tips or restarting sets it back to 1. Music, sound,
 * best time, level and skin unlock flags, and the view-change unlock are kept in PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;                   // 使用 UGUI 的API       UI(用户界面)-组件
using UnityEngine.SceneManagement;      // 使用场景 API
using UnityEngine.Events;               // 使用 UGUI 的 API      Events（事件）- 处理机制
using UnityEngine.EventSystems;

/// <summary>
/// 游戏ui界面脚本：包含游戏过程中所有一级菜单按钮点击事件实现方法
/// </summary>
public class GameUIScript : MonoBehaviour
{
    //事件===================================
    public static  GameUIScript Instance;

    //GameUI-Top顶端UI界面-组件声明--------------start------------
    private Text Cheese_Count;                     //顶部左侧区域奶酪数量（显示）
    /// <summary>
    /// Its fillAmount mirrors HpValue, so a full bar is 1 and it shrinks by 0.05 per damage tick.
    /// </summary>
    private Image HpImg;                           //顶部左侧区域剩余血量（显示）
    private Button OpenMenuBtn;                    //顶部右侧---菜单打开按钮
    private Text Time_Count;                       //顶部右侧计时（显示）
    private Button TipsBtn;                        //顶部右侧---提示按钮
    //GameUI-Top顶端UI界面-组件声明--------------end------------

    //GameUI-Bottom底部UI界面-组件声明--------------start------------
    private Button ViewChange;                     //底部右侧---镜头转换按钮
    private GameObject TipsObj;                    //提示界面-对象
    private Button CloseTip;                       //提示界面---关闭按钮
    private GameObject MenuUI;                     //点击打开菜单界面-对象
    private Button MusicBtn;                       //菜单界面---音乐开关
    private Button SoundBtn;                       //菜单界面---声音开关
    private Button ExitBtn_M;                      //菜单界面---退出游戏
    private Button RePlayBtn_M;                    //菜单界面---重新开始游戏
    private Button ContinueBtn;                    //菜单界面---继续游戏
    public Sprite MusicOnImg;
    public Sprite MusicOffImg;
    public Sprite SoundOnImg;
    public Sprite SoundOffImg;
    private GameObject MusicBtn_gameobject;
    private GameObject SoundBtn_gameobject;
    private GameObject SuccessUI;                  //过关后界面
    private Button ExitBtn_V;                      //过关后---退出游戏
    private Button RePlayBtn_V;                    //胜利界面---再来一局
    private Button NextLevelBtn;                   //胜利界面---下一关
    private GameObject FailedUI;                   //失败后界面
    private Button ExitBtn_F;                      //失败后---退出游戏
    private Button RePlayBtn_F;                    //失败后---重新开始游戏
    //GameUI-Bottom底部UI界面-组件声明--------------end------------


    //怕猫变量
    [HideInInspector]
    public float HpValue=1f;                       //血量值（1~100%）
    [HideInInspector]
    public int CheeseNum;                          //奶酪的数量
    [HideInInspector]
    public float Timer;                            //计时器（上限：600秒）
    /// <summary>
    /// Counts the whole seconds already shown on Time_Count. CheckBestScore also receives it as the
    /// finishing time when the tenth cheese is picked.
    /// </summary>
    private int TimerForCountingTime=0;            //for_计时器（更新计时数值）
    [HideInInspector]
    public float TimerForCatAttacking;             //猫攻击计时器-（更加Time.deltaTime叠加）
    [HideInInspector]
    public Transform AllCheeses;                   //奶酪集
    /// <summary>
    /// Fixed at ten slots, which IniGame fills from the first ten children of AllCheeses.
    /// </summary>
    private GameObject[] AllCheesesGameObject = new GameObject[10]; //创建一个存放奶酪GameObject的数组
    private GameObject FirstViewCamera;            //第一视觉相机
    private GameObject ViewChangeBtnGameobj;       //镜头转换按钮组件gameobject 
    private GameObject ViewChangeLock;             //镜头转换按钮锁
    //提示图片素材
    public List<Sprite> spritesTips;


    /// <summary>
    /// Every lookup uses a fixed hierarchy path. If a path no longer matches, the .gameObject or
    /// GetComponent call on the null result throws, so renaming scene objects requires updating
    /// these strings.
    /// </summary>
    private void Awake() 
    {
        //实例化所有物体
        AllCheeses = GameObject.Find("AllCheeses").GetComponent<Transform>();
        FirstViewCamera = GameObject.Find("FirstContralCamera");
        MusicBtn_gameobject = transform.Find("Menu/AllMenu/MusicBtn").gameObject;
        SoundBtn_gameobject = transform.Find("Menu/AllMenu/SoundBtn").gameObject;
        ViewChangeBtnGameobj = transform.Find("Jump/ViewChangeButton").gameObject;
        ViewChangeLock = transform.Find("Jump/ViewChangeButton/CaLock").gameObject;

        //页面UI组件绑定
        Cheese_Count = transform.Find("Top/Score_Cheese/CheeseCount").GetComponent<Text>();
        HpImg = transform.Find("Top/BloodBG/BloodImg").GetComponent<Image>();
        OpenMenuBtn = transform.Find("Top/MenuButton").GetComponent<Button>();
        Time_Count = transform.Find("Top/Time_img/TimeCount").GetComponent<Text>();
        TipsBtn = transform.Find("Top/TipButton").GetComponent<Button>();
        ViewChange = transform.Find("Jump/ViewChangeButton").GetComponent<Button>();
        TipsObj = transform.Find("Tips").gameObject;
        CloseTip = transform.Find("Tips/TipUI/Close").GetComponent<Button>();
        MenuUI = transform.Find("Menu").gameObject;
        MusicBtn = transform.Find("Menu/AllMenu/MusicBtn").GetComponent<Button>();
        SoundBtn = transform.Find("Menu/AllMenu/SoundBtn").GetComponent<Button>();
        ExitBtn_M = transform.Find("Menu/AllMenu/ExitBtn_M").GetComponent<Button>();
        RePlayBtn_M = transform.Find("Menu/AllMenu/RePlayBtn_M").GetComponent<Button>();
        ContinueBtn = transform.Find("Menu/AllMenu/ContinueBtn").GetComponent<Button>();
        // These two panels are found with GameObject.Find on a root path, which only returns
        // active objects. They must therefore be active when Awake runs; IniGame hides them
        // afterwards.
        SuccessUI = GameObject.Find("GameUI/Success");
        ExitBtn_V = transform.Find("Success/ExitBtn_V").GetComponent<Button>();
        RePlayBtn_V = transform.Find("Success/RePlayBtn_V").GetComponent<Button>();
        NextLevelBtn = transform.Find("Success/NextLevelBtn").GetComponent<Button>();
        FailedUI = GameObject.Find("GameUI/Failed");
        ExitBtn_F = transform.Find("Failed/ExitBtn_F").GetComponent<Button>();
        RePlayBtn_F = transform.Find("Failed/RePlayBtn_F").GetComponent<Button>();

        //搭建菜单按钮OnClick监听
        OpenMenuBtn.onClick.AddListener(OnMenuOpenClick);
        TipsBtn.onClick.AddListener(OnTipsClick);
        ViewChange.onClick.AddListener(OnViewChangeClick);
        CloseTip.onClick.AddListener(OnCloseTipClick);
        MusicBtn.onClick.AddListener(OnMusicOnOffClick);
        SoundBtn.onClick.AddListener(OnSoundOnOffClick);
        // The menu's exit button shares the failure panel's handler, and both handlers load
        // LevelChoose the same way.
        ExitBtn_M.onClick.AddListener(OnExitGameAfterFailedClick);
        RePlayBtn_M.onClick.AddListener(OnReStartGameClick);
        ContinueBtn.onClick.AddListener(OnContinueGameClick);
        ExitBtn_V.onClick.AddListener(OnExitGameClick);
        RePlayBtn_V.onClick.AddListener(OnReStartGameClick);
        NextLevelBtn.onClick.AddListener(OnNextLevelClick);
        ExitBtn_F.onClick.AddListener(OnExitGameAfterFailedClick);
        RePlayBtn_F.onClick.AddListener(OnReStartGameClick);
    }

    /// <summary>
    /// Instance is assigned here rather than in Awake, so it is not yet set while any Awake runs.
    /// </summary>
    private void Start()
    {  
        //初始化一个实例
        Instance = this;
        //初始化声音及音乐
        IniMusicAndSound();
        IniGame();
    }

    private void Update()
        {
            CountingTime();
        }
    /// <summary>
    /// 初始化游戏
    /// </summary>
    public void IniGame()
    {
        // IniGame runs from Start and from every restart, so it must undo everything a round
        // changes, including a pause left by the menu, victory or failure.
        Time.timeScale = 1;

        CheeseNum = 0;
        Timer = 0;
        HpValue = 1;    
        TimerForCatAttacking = 0;

        TimerForCountingTime = 0;

        HpImg.fillAmount = 1;
        // Puts the mouse back at its start point; MouseObject.Instance must already exist when
        // Start runs.
        MouseObject.Instance.GetComponent<Transform>().position = new Vector3(0, 0.3f, 0);
        

        Time_Count.text = "00:00";
        Cheese_Count.text = CheeseNum + "/10";

        MenuUI.SetActive(false);
        SuccessUI.SetActive(false);
        FailedUI.SetActive(false);
        TipsObj.SetActive(false);
      

        // Requires AllCheeses to have at least ten children, or GetChild throws. Re-activating
        // them brings back cheeses picked up in the previous round.
        for (int i = 0; i < 10; i++)
            {
                GameObject cheeseObj = AllCheeses.GetChild(i).gameObject;
                AllCheesesGameObject[i] = cheeseObj;
                cheeseObj.SetActive(true);
            }

        // Each reset returns to the default view; OnViewChangeClick toggles this camera
        // afterwards.
        FirstViewCamera.SetActive(false);

        //加载贴士图片
        Scene currentScene = SceneManager.GetActiveScene();
        // Picks the tip picture by scene name, so spritesTips needs at least three entries. Any
        // other scene name leaves the tip image unchanged.
        switch(currentScene.name)
        {
            case "Level1":
                TipsObj.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = spritesTips[0];
                break;
            case "Level2":
                TipsObj.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = spritesTips[1];
                break;
            case "Level3":
                TipsObj.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = spritesTips[2];
                break;
        }

        //视角转换按钮判断
        if (PlayerPrefs.GetInt("ChangeViewLockState", 0) == 1)
        {
            ViewChangeLock.SetActive(false);
        }
        
    }
    /// <summary>
    /// 奶酪的拾取
    /// </summary>
    public void OnCheesePicking()
    {
        // Pickups one to nine only update the counter. When CheeseNum is already 9, the tenth
        // pickup makes it 10, shows "10/10", and then ends the round as a win.
        if (CheeseNum < 9)
        {
            CheeseNum++;
            AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.pickcheese);
            Cheese_Count.text = CheeseNum + "/10";
        }
        else
        {
            CheeseNum++;
            AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.pickcheese);
            Cheese_Count.text = CheeseNum + "/10";

            GameVictory();
            // This passes whole seconds: a round finished at "01:15" records 75.
            CheckBestScore(TimerForCountingTime);
        } 
}
    /// <summary>
    /// 受到猫攻击
    /// </summary>
    public void OnCatAttacking()
    {
        // Adds the current frame's scaled time on each call. After more than one second has built
        // up, one tick removes 0.05, so a full bar of 1 lasts about twenty ticks of continuous
        // contact.
        TimerForCatAttacking += Time.deltaTime;
        if (TimerForCatAttacking > 1)
        {
            HpValue -= 0.05f;
            AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.hurt);
            TimerForCatAttacking = 0;
            
            // The bar is only redrawn while health stays positive. At zero or below, the failure
            // panel opens and the bar keeps its last drawn value.
            if (HpValue > 0)
            {
                HpImg.fillAmount = HpValue;              
            }
            else
            {
                GameFailed();
            }
        }
    }
    /// <summary>
    /// 点击菜单按钮，打开菜单界面
    /// </summary>
    public void OnMenuOpenClick()
    {
        AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.button);
        // Pausing with timeScale 0 also stops CountingTime, because Time.deltaTime becomes 0.
        // OnContinueGameClick restores it.
        Time.timeScale = 0;
        MenuUI.SetActive(true);

        AndroidTool.single.Ad2Func();
    }
    /// <summary>
    /// 点击提示按钮，打开提示界面
    /// </summary>
    public void OnTipsClick()
    {
        TipsObj.SetActive(true);
        Time.timeScale = 0;
        // The view button stays hidden while the tips panel is open, and OnCloseTipClick shows it
        // again.
        ViewChangeBtnGameobj.SetActive(false);

        AndroidTool.single.Ad2Func();
    }
    /// <summary>
    /// 镜头转换-按键-切换第一视角相机
    /// </summary>
    public void OnViewChangeClick()
    {
        AndroidTool.single.Ad2Func();
        // Toggles the camera on each press, starting from the off state set by IniGame.
        FirstViewCamera.SetActive(!FirstViewCamera.activeSelf);
    }
    /// <summary>
    /// 镜面转换-开锁
    /// </summary>
    public void ViewChangeAdSuccess()
    {
        // Persisting the flag lets IniGame hide the lock on every later load or restart.
        PlayerPrefs.SetInt("ChangeViewLockState", 1);

        ViewChangeLock.SetActive(false);
    }
    /// <summary>
    /// 关闭提示界面
    /// </summary>
    public void OnCloseTipClick()
    {
        AndroidTool.single.Ad2Func();
        TipsObj.SetActive(false);
        Time.timeScale = 1;
        ViewChangeBtnGameobj.SetActive(true);
    }
    /// <summary>
    /// 计时器滚动变化
    /// </summary>
    public void CountingTime()
    {
        // Timer uses scaled time, so it freezes while any panel has paused the game.
        Timer = Timer + Time.deltaTime;
        // The display advances at most one second per frame. For example, with 59 already shown,
        // once Timer passes 60 the count becomes 60 and the text becomes "01:00". At 65 the ":0"
        // branch pads it to "01:05".
        if (Timer > TimerForCountingTime + 1)
        {
            TimerForCountingTime++;
            if (TimerForCountingTime % 60 < 10)
            {
                Time_Count.text = (TimerForCountingTime / 60).ToString("00") + ":0" + TimerForCountingTime % 60;
            }
            else
            {
                Time_Count.text = (TimerForCountingTime / 60).ToString("00") + ":" + TimerForCountingTime % 60;
            }

        }
        // The activeSelf check keeps GameFailed from repeating on every frame after the 600-second
        // limit (ten minutes) is passed.
        if (Timer > 600 && !FailedUI.activeSelf)
        {
            GameFailed();
        }
    }
    /// <summary>
    /// 菜单面板内部：音乐开关
    /// </summary>
    public void OnMusicOnOffClick()
    {
        // GetInt with no default returns 0 for a missing key, so the first press on a fresh
        // install takes the else branch and turns music on. Child 0 is the "on" icon and child 1
        // is the "off" icon.
        if(PlayerPrefs.GetInt("music")==1)
        {
            PlayerPrefs.SetInt("music", 0);
            AudioController.Instance.StopBGMusic();
            MusicBtn_gameobject.transform.GetChild(1).gameObject.SetActive(true);
            MusicBtn_gameobject.transform.GetChild(0).gameObject.SetActive(false);
 
        }
        else
        {
            PlayerPrefs.SetInt("music",1);
            AudioController.Instance.PlayBGMusic();
            MusicBtn_gameobject.transform.GetChild(1).gameObject.SetActive(false);
            MusicBtn_gameobject.transform.GetChild(0).gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 菜单面板内部：声音开关
    /// </summary>
    public void OnSoundOnOffClick()
    {
        AndroidTool.single.Ad2Func();
        // Follows the same toggle pattern as the music switch, using the "sound" key and the sound
        // child icons.
        if (PlayerPrefs.GetInt("sound") == 1)
        {         
            PlayerPrefs.SetInt("sound", 0);
            AudioController.Instance.StopSound();

            SoundBtn_gameobject.transform.GetChild(1).gameObject.SetActive(true);
            SoundBtn_gameobject.transform.GetChild(0).gameObject.SetActive(false);
        }
        else
        {
            PlayerPrefs.SetInt("sound", 1);
            AudioController.Instance.PlaySound();
            SoundBtn_gameobject.transform.GetChild(1).gameObject.SetActive(false);
            SoundBtn_gameobject.transform.GetChild(0).gameObject.SetActive(true);
        }
    } 

    //按钮显示状态初始化（重新加载过程中按钮状态正确显示）
    public void IniMusicAndSound()
    {
        // A missing key reads as 0 and shows the "off" icon. Stored values other than 0 or 1 leave
        // both icons as they are in the scene.
        if (PlayerPrefs.GetInt("music") == 1)
        {
            MusicBtn_gameobject.transform.GetChild(1).gameObject.SetActive(false);
            MusicBtn_gameobject.transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("music") == 0)
        {
            MusicBtn_gameobject.transform.GetChild(1).gameObject.SetActive(true);
            MusicBtn_gameobject.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("sound") == 1)
        {
            SoundBtn_gameobject.transform.GetChild(1).gameObject.SetActive(false);
            SoundBtn_gameobject.transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("sound") == 0)
        {
            SoundBtn_gameobject.transform.GetChild(1).gameObject.SetActive(true);
            SoundBtn_gameobject.transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 退出游戏打开选关界面
    /// </summary>
    public void OnExitGameClick()
    {
        AndroidTool.single.Ad2Func();
        AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.button);
        // Loads the level-choice scene asynchronously; this component is unloaded with the current
        // scene.
        SceneManager.LoadSceneAsync("LevelChoose");
    }
    /// <summary>
    /// 退出游戏打开选关界面(菜单及失败界面)
    /// </summary>
    public void OnExitGameAfterFailedClick()
    {
        AndroidTool.single.Ad2Func();
        AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.button);
        SceneManager.LoadSceneAsync("LevelChoose");
    }
    /// <summary>
    /// 菜单界面-重新开始游戏，恢复时间尺度为1
    /// </summary>
    public void OnReStartGameClick()
    {
        AndroidTool.single.Ad2Func();
        AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.button);
        // Restarts inside the current scene without reloading it. IniGame also sets timeScale to 1
        // and hides every panel.
        Time.timeScale = 1;
        IniGame();
    }
    /// <summary>
    /// 菜单界面-继续游戏
    /// </summary>
    public void OnContinueGameClick()
    {
        AndroidTool.single.Ad2Func();
        AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.button);
        Time.timeScale = 1;
        MenuUI.SetActive(false);
    }
    /// <summary>
    /// 下一关界面
    /// </summary>
    public void OnNextLevelClick()
    {
        AndroidTool.single.Ad2Func();
        AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.button);
        Scene currentScene = SceneManager.GetActiveScene();
        // Each branch stores the next level number under "level" before loading LoadScene. Level3
        // wraps back to 1, and any other scene name does nothing.
        switch(currentScene.name)
        {
            case "Level1":
                PlayerPrefs.SetInt("Level2LockState", 1);//解锁第二关
                PlayerPrefs.SetInt("level", 2);
                SceneManager.LoadSceneAsync("LoadScene");
                break;
            case "Level2":
                PlayerPrefs.SetInt("Level3LockState", 1);//解锁第三关
                PlayerPrefs.SetInt("level", 3);
                SceneManager.LoadSceneAsync("LoadScene");
                break;
            case "Level3":
                PlayerPrefs.SetInt("level", 1);
                SceneManager.LoadSceneAsync("LoadScene");
                break;
        }   
    }
    /// <summary>
    /// 赢得游戏，显示胜利面板
    /// </summary>
    public void GameVictory()
    {
        SuccessUI.SetActive(true);
        AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.wingame);
        // Freezes play, so the cat can no longer deal damage and the timer stops behind the panel.
        Time.timeScale = 0;

        CheckLevelForMouseSkinAndLevelLockState();
    }
    /// <summary>
    /// 输掉游戏，显示失败面板
    /// </summary>
    public void GameFailed()
    {
        FailedUI.SetActive(true);
        AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.losegame);
        Time.timeScale = 0;
    }
    /// <summary>
    /// 检查最佳时间
    /// </summary>
    public void CheckBestScore( int _Score)
    {
        // The int.MaxValue default makes the first win always record. After that, only a strictly
        // lower time replaces the stored one.
        if (PlayerPrefs.GetInt("best_score", int.MaxValue) > _Score)
        {
            PlayerPrefs.SetInt("best_score", _Score);
        }
    }
    /// <summary>
    /// 过关后检查解锁条件
    /// </summary>
    public void CheckLevelForMouseSkinAndLevelLockState()
    {
        // Level1 and Level2 each unlock the next level and a mouse skin; Level3 unlocks only a
        // skin.
        Scene currentScene= SceneManager.GetActiveScene();
        switch(currentScene.name)
        {
            case "Level1":
                PlayerPrefs.SetInt("Mouse5LockState", 1);
                PlayerPrefs.SetInt("Level2LockState", 1);
                break;
            case "Level2":
                PlayerPrefs.SetInt("Mouse6LockState", 1);
                PlayerPrefs.SetInt("Level3LockState", 1);
                break;
            case "Level3":
                PlayerPrefs.SetInt("Mouse7LockState", 1);
                break;
        }
    }

}
