using UnityEngine;

public class PosTransTool
{
    /// <summary>
    /// 将世界（三维）坐标转化为屏幕（二维）坐标
    /// </summary>
    /// <param name="worldPos"></param>
    /// <param name="camera"></param>
    /// <returns></returns>
    public static Vector3 WorldToScreen(Vector3 worldPos, Camera camera = null)
    {
        // A null camera falls back to Camera.main, which is null when no camera is tagged
        // MainCamera.
        if (camera == null)
        {
            camera = Camera.main;
        }

        // The result's z is the depth in front of the camera in world units.
        return camera.WorldToScreenPoint(worldPos);
    }

    /// <summary>
    /// 将屏幕坐标转换为世界坐标
    /// </summary>
    /// <param name="screenPos">这个投射到的相机必须是正交相机</param>
    /// <param name="camera"></param>
    /// <returns></returns>
    public static Vector3 ScreenToWorld(Vector3 screenPos, Camera camera = null)
    {
        if (camera == null)
        {
            camera = Camera.main;
        }

        // The z value is the distance from the camera. With the camera at z = -10 it becomes 10,
        // so the point lands on the z = 0 plane.
        Vector3 v = new Vector3(screenPos.x, screenPos.y, -camera.transform.position.z);
        return camera.ScreenToWorldPoint(v);
    }

    /// <summary>
    /// 将世界坐标转换为视口坐标【以屏幕左下角为原点（0,0）,右上角（1,1）】可配合UI套画布使用可实现全面屏幕
    /// </summary>
    /// <param name="worldPos"></param>
    /// <param name="camera"></param>
    /// <returns></returns>
    public static Vector3 WorldToViewport(Vector3 worldPos, Camera camera = null)
    {
        if (camera == null)
        {
            camera = Camera.main;
        }
        // Viewport x and y run from (0,0) at the bottom left to (1,1) at the top right.
        return camera.WorldToViewportPoint(worldPos);
    }
    /// <summary>
    /// 将视口坐标转换为世界坐标
    /// </summary>
    /// <param name="viewportPos"></param>
    /// <param name="camera"></param>
    /// <returns></returns>
    public static Vector3 ViewportToWorld(Vector3 viewportPos, Camera camera = null)
    {
        if (camera == null)
        {
            camera = Camera.main;
        }
        // Same depth rule as ScreenToWorld: the point lands on z = 0 when the camera sits at
        // negative z facing +z.
        Vector3 v = new Vector3(viewportPos.x, viewportPos.y, -camera.transform.position.z);
        return camera.ViewportToWorldPoint(v);
    }
    /// <summary>
    /// 将屏幕坐标转换一个视口坐标
    /// </summary>
    /// <param name="screenPos"></param>
    /// <param name="camera"></param>
    /// <returns></returns>
    public static Vector3 ScreenToViewport(Vector3 screenPos, Camera camera = null)
    {
        if (camera == null)
        {
            camera = Camera.main;
        }
        // On a 1920x1080 screen, (960, 540) becomes (0.5, 0.5).
        return camera.ScreenToViewportPoint(screenPos);
    }
    /// <summary>
    /// 将视口坐标转换为屏幕坐标
    /// </summary>
    /// <param name="viewportPos"></param>
    /// <param name="camera"></param>
    /// <returns></returns>
    public static Vector3 ViewportToScreen(Vector3 viewportPos, Camera camera = null)
    {
        if (camera == null)
        {
            camera = Camera.main;
        }
        return camera.ViewportToScreenPoint(viewportPos);
    }

    //将屏幕转化为画布坐标
    public static Vector2 ScreenToUI(RectTransform rect,Vector3 screenPos,Camera camera=null)
    {
        //参1：画布上的哪个 父物体
        //参2：屏幕位置
        //参3：第三个参数 是不是UGUI中的摄像机 如果是固定填写 Camera.main
        //参4：输出型参数
        Vector2 uiPos;
        // Pass a null camera for Screen Space - Overlay canvases. The bool result is discarded,
        // and uiPos is relative to rect's pivot.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rect,screenPos, camera, out uiPos);
        return uiPos;
    }
}
