using UnityEngine;
/// <summary>
/// 资源枚举
/// </summary>
public class EnumResources
{
    public enum Audio_BGMusic
    {
        ///<summary> 背景音乐</summary>
        backmusic,
    }
    /// <summary>
    /// ResourcesTool matches the type name and member names as strings, so renaming either one
    /// breaks loading unless the assets are renamed too.
    /// </summary>
    public enum Auido_Effect
    {
        ///<summary> 点击音效</summary>
        button,
        ///<summary> 受伤音效</summary>
        hurt,
        ///<summary> 失败音效</summary>
        losegame,
        ///<summary> 获得物品音效</summary>
        pickcheese,
        ///<summary> 成功音效</summary>
        wingame,
    }
}
