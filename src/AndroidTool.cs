/*
 * Bridges game code to the Android activity. Awake fetches the current activity through
 * UnityPlayer, and the ad, customer-service and more-games methods call named methods on it. A
 * rewarded-ad request stores its callback in a table keyed by the AndroidToolEnum value. It then
 * sends that value as a string with the GameVideo1 call, and AdSuccessCallBack parses the string
 * back to find and run the stored callback.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class AndroidTool : MonoSingleton<AndroidTool>
{ //要暴露的GO名称和脚本名称
    private static string objName = "AndroidObj";

    private static AndroidTool _single;

    /// <summary>
    /// The one instance, on the GameObject named objName that the Java side sends its callbacks to.
    /// </summary>
    public static AndroidTool single
    {
        get
        {
            if (_single == null)
            {
                // Creating the object by name fixes the GameObject name to objName, and
                // DontDestroyOnLoad keeps it, and so the callback table, across scene loads.
                _single = new GameObject(objName).AddComponent<AndroidTool>();
                DontDestroyOnLoad(_single.gameObject);
            }
            return _single;
        }
    }

    private AndroidJavaClass jc;  //获取activity
    private AndroidJavaObject jo; //获取类
    private Dictionary<int, Delegate> actions; //创建一个字典，用来存储完成观看广告后的函数
    private bool isAd2; //控制插屏的变量，如果为false则播放插屏

    /// <summary>
    /// 广告播放完毕后会的回调函数的委托
    /// </summary>
    public delegate void AdCallBack();

    protected override void Awake()
    {
        base.Awake();
        actions = new Dictionary<int, Delegate>();
        // Every enum value gets a null slot first, so the indexers in CallAdEvent,
        // AdSuccessCallBack and RemoveEvent find a key for any enum value.
        foreach (var item in Enum.GetValues(typeof(AndroidToolEnum)))
        {
            actions.Add((int)item, null);
        }

        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    /// <summary>
    /// 观看广告后回调
    /// </summary>
    /// <param name="type"></param>
    /// <param name="callBack"></param>
    public void CallAdEvent(AndroidToolEnum type, AdCallBack callBack)
    {
        print("ANDTOOL:添加委托：" + type);
        // Assignment replaces any callback stored earlier for this type rather than adding to it.
        actions[(int)type] = callBack; //将响应的回调添加到值
        Ad1Func(type); //播放视频广告
    }


    private string gameVideo1 = "GameVideo1";  //打开广告是回调的函数
    private string gameVideo2 = "ChaPing";

    /// <summary>
    /// 播放视频广告
    /// </summary>
    /// <param name="i">观看结束后返回码</param>
    void Ad1Func(AndroidToolEnum i = AndroidToolEnum.None)
    {
        Debug.Log(string.Format("ANDTOOL:视频广告{0}", i));
        // The enum travels as its integer text, e.g. a value of 2 is sent as "2".
        jo.Call(gameVideo1, ((int)i).ToString());//调用Activity类中的该方法
    }

    public void Ad2Func()
    {
        Debug.Log("ANDTOOL:插屏");
        jo.Call(gameVideo2);  //调用Activity类中的该方法

    }
    void WaitAd2()
    {
        isAd2 = false;
    }
    public void KeFu()
    {
        Debug.Log("Kefu");
        jo.Call("KeFu");
    }
    public void MoreGame()
    {
        Debug.Log("MoreGame");
        jo.Call("MoreGame");
    }
    void AdSuccessCallBack(string iStr = "0")
    {
        // A non-numeric string makes int.Parse throw, and a number that is not an enum value has
        // no slot, so the lookup throws.
        var i = int.Parse(iStr);
        if (actions[i] == null)
            throw new Exception(string.Format("ANDTOOL此委托没有数据{0}", (AndroidToolEnum)i));
        ((AdCallBack)actions[i]).Invoke();  //调用先前保存的ad回调函数
    }

    public void RemoveEvent(AndroidToolEnum type, AdCallBack callBack)
    {
        // Removing the stored callback leaves null, after which AdSuccessCallBack throws for this
        // type until CallAdEvent stores a new one.
        actions[(int)type] = Delegate.Remove(actions[(int)type], callBack);
    }

    public void Loading()
    {

        Debug.Log("loading");
    }




}
