/*
 * Gives a plain class one shared instance, built with new T() on the first read of Instance.
 */
using UnityEngine;
/// <summary>
/// 单例模式
/// </summary>
public class Singleton<T> where T : new()
{
    private static T instance;
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
