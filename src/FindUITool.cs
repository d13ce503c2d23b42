/*
 * Wraps UI lookups: a canvas by name, or a component on a uniquely named descendant.
 */
using UnityEngine;
using UnityEngine.UI;

public class FindUITool
{
    //查找画布
    public static GameObject FindCanvas(string name = "Canvas")
    {
        return GameObject.Find(name);
    }

    //根据名称查找UI物体上的组件：例如一个panel下有一个子物体按钮btn，如何获取奥承父物体上btn的挂载组件？
    //这里得先查找一个子物体然后获取对应的组件    T = 组件类型
    public static T FindUIComponent<T>(GameObject parents, string childName)
    {
        GameObject child = FindTool.ToFindChild(parents, childName);
        // A missing or duplicated child name gives null here, so this line throws.
        return child.GetComponent<T>();
    }
}
