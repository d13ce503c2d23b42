/*
 * Runs the main menu. Awake binds its buttons by hierarchy path, wires each one to its handler,
 * and shows the stored best time as mm:ss; start loads level selection, quit closes the app, and
 * the two other buttons call AndroidTool.single.
 */
using UnityEngine;
using UnityEngine.UI;                   // 使用 UGUI 的API       UI(用户界面)
using UnityEngine.SceneManagement;      // 使用场景 API
using UnityEngine.Events;               // 使用 UGUI 的 API      Events（事件）

/// <summary>
/// 主界面UI控制脚本
/// </summary>
public class HomeCanvaS : MonoBehaviour
{
    //事件变量-按钮声明
    private Button StartGame;
    private Text BestScore_Text;
    private Button QuitGame;
    private Button KeFu;
    private Button MoreBrilliant;
    private int BestScore_Value;

    private void Awake()
    {
        //tranform中的绑定ui组件
        StartGame = transform.Find("Button_startGame").GetComponent<Button>();
        BestScore_Text = transform.Find("BestScore/BestScore").GetComponent<Text>();
        QuitGame = transform.Find("QuitGame").GetComponent<Button>();
        KeFu = transform.Find("Kefu").GetComponent<Button>();
        MoreBrilliant = transform.Find("MoreGame").GetComponent<Button>();

        //监听按钮Onclick
        StartGame.onClick.AddListener(OnStartGameBtnClick);

        //展示最佳时间
        BestScore_Value = PlayerPrefs.GetInt("best_score", 0);
        string TimeFormat;
        if (BestScore_Value % 60 < 10)
        {
            TimeFormat = (BestScore_Value / 60).ToString("00") + ":0" + BestScore_Value % 60;
        }
        else
        {
            TimeFormat = (BestScore_Value / 60).ToString("00") + ":" + BestScore_Value % 60;
        }
        BestScore_Text.text = TimeFormat;

        QuitGame.onClick.AddListener(OnQuitGameBtnClick);

        //调用客服方法-----赋予按钮OnClick
        KeFu.onClick.AddListener(OnKefuClick);

        //调用 更多游戏方法-----赋予按钮OnClick
        MoreBrilliant.onClick.AddListener(OnMoreBrilliantClick);
    }

    //按开始游戏按钮，选择关卡界面
    public void OnStartGameBtnClick()
    {
        AndroidTool.single.Ad2Func();
        // The click effect is requested right after the asynchronous load begins, while the menu
        // scene is still loaded.
        SceneManager.LoadSceneAsync("LevelChoose");               //如果场景没有新建和保存会加载失败且SceneManager 报错
        AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.button);
    }

    //按QuitGame按钮退出游戏
    public void OnQuitGameBtnClick()
    {
        // Application.Quit does nothing when running inside the Unity editor.
        Application.Quit();
    }

    //客服方法
    public void OnKefuClick()
    {
        AndroidTool.single.KeFu();
    }

    //更多游戏方法
    public void OnMoreBrilliantClick()
    {
        AndroidTool.single.MoreGame();
    }

}
