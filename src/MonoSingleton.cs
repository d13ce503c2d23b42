/*
 * Gives each MonoBehaviour subclass one static instance. Reading Instance creates a GameObject
 * named after the type when none exists, and every Awake overwrites the stored reference with the
 * newest object.
 */
using UnityEngine;

/// <summary>
/// 继承自MonoBehaviour的单例模式
/// </summary>
/// <typeparam name="T"></typeparam>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T instance;
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return instance;
        }
    }
    protected virtual void Awake()
    {
        instance = this as T;
    }
}
