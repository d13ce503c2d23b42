/*
 * Finds one named descendant under a GameObject, logging an error and returning null when the name
 * occurs zero times or several times.
 */
using UnityEngine;
//查找工具
public class FindTool
{//所有查找方法默认都不查找未激活的物体
 //查找一个物体的子物体
    private static int Count;
    public static GameObject ToFindChild(GameObject parents, string childName)
    {
        Count = 0;
        // GetComponentsInChildren includes the parent itself and skips inactive objects, so the
        // parent can match childName and hidden children never do.
        Transform[] trans = parents.GetComponentsInChildren<Transform>();
        GameObject Child = null;
        foreach (Transform tran in trans)
        {
            if (tran.gameObject.name == childName)
            {
                Child = tran.gameObject;
                Count++;
            }
        }
        if (Count > 1)
        {
            Debug.LogError(string.Format("{0}下存在同名的孩子{1}", parents, childName));
            return null;
        }
        else if (Count == 1)
        {
            return Child;
        }
        else
        {
            Debug.LogError(string.Format("没有在{0}下找到孩子{1}", parents, childName));
            return null;
        }
    }
}
