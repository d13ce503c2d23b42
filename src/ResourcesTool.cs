/*
 * Loads Resources assets by enum: the enum's type name picks a folder and its value name the file,
 * e.g. Auido_Effect.hurt loads Audio/Effect/hurt. Any other type leaves the path empty.
 */
using UnityEngine;
/// <summary>
/// resource封装
/// </summary>
public class ResourcesTool : Singleton<ResourcesTool>
{
    public T ResourcesLoad<T>(object objName) where T : UnityEngine.Object
    {
        string name = objName.GetType().Name;
        string path = string.Empty;
        switch (name)
        {
            case "Audio_BGMusic":
                path = "Audio/BGMusic/" + objName;
                break;
            case "Auido_Effect":
                path = "Audio/Effect/" + objName;
                break;
        }
        return Resources.Load<T>(path);
    }
}
