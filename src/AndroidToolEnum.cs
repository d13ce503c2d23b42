//AD方法枚举类
public enum AndroidToolEnum
{
    None,
    /// <summary>
    /// LevelChooseCanvas passes Level_2, Level_3 and Mouse_2 to Mouse_4 to CallAdEvent.
    /// </summary>
    Level_2,
    Level_3,
    Mouse_2,
    Mouse_3,
    Mouse_4,
    Mouse_5,
    Mouse_6,
    Mouse_7,
    ViewChange
}
