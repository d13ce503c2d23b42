/*
 * Holds PlayerPrefs key names. The values of MouseType, Music_ONOFF and Sound_ONOFF equal the
 * literal keys read in MouseObject and AudioManagerment, so the two must be kept equal.
 */
using UnityEngine;

public class Const
{
    public const string Level = "level";
    public const string MouseType = "MouseType";
    public const string Music_ONOFF = "music";
    public const string Sound_ONOFF = "sound";
    public const string BestScore = "best_score";
    public const string Level_2_LockState = "Level2LockState";
    public const string Level_3_LockState = "Level3LockState";
    public const string Mouse_2_LockState = "Mouse2LockState";
    public const string Mouse_3_LockState = "Mouse3LockState";
    public const string Mouse_4_LockState = "Mouse4LockState";
    public const string Mouse_5_LockState = "Mouse5LockState";
    public const string Mouse_6_LockState = "Mouse6LockState";
    public const string Mouse_7_LockState = "Mouse7LockState";
    public const string ChangeView_LockState = "ChangeViewLockState";
}
