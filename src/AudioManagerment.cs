/*
 * Applies the saved music and sound switches when its object wakes.
 */
using UnityEngine;

/// <summary>
/// 音效管理器
/// </summary>
public class AudioManagerment : MonoBehaviour
{
    private void Awake()
    {
        // GetInt returns 0 for a missing key, so a first run takes the 0 branches: the music is
        // set but stopped, and effects are muted. Any other stored value changes nothing.
        if (PlayerPrefs.GetInt("music") == 1)
        {
            AudioController.Instance.PlayBGMusic(EnumResources.Audio_BGMusic.backmusic);
        }
        else if (PlayerPrefs.GetInt("music") == 0)
        {
            AudioController.Instance.PlayBGMusic(EnumResources.Audio_BGMusic.backmusic);
            AudioController.Instance.StopBGMusic();
        }
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioController.Instance.PlaySound();
        }
        else if (PlayerPrefs.GetInt("sound") == 0)
        {
            AudioController.Instance.StopSound();
        }
    }

}
