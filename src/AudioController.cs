/*
 * Keeps two AudioSources on one object that survives scene loads: a looping one for background
 * music and a one-shot one for effects. Clips are loaded by enum through ResourcesTool, so the
 * enum names must match files under the Resources audio folders. Music is silenced by stopping its
 * source, and effects by setting their source volume to zero.
 */
using UnityEngine;

/// <summary>
/// 音乐播放
/// </summary>
public class AudioController : MonoSingleton<AudioController>
{
    /// <summary>
    /// 播放背景音乐
    /// </summary>
    private AudioSource aud_BGMusic;
    /// <summary>
    /// 播放音效
    /// </summary>
    private AudioSource aud_Effect;
    /// <summary>
    /// 背景音量
    /// </summary>
    public float aud_BGMusicVolume
    {
        get
        {
            return aud_BGMusic.volume;
        }
        set
        {
            aud_BGMusic.volume = value;
        }
    }
    public float aud_EffectVolume
    {
        get
        {
            return aud_Effect.volume;
        }
        set
        {
            aud_Effect.volume = value;
        }
    }
    protected override void Awake()
    {
        base.Awake();
        // Both sources are added here, so the volume properties and play methods need Awake to
        // have run first; reading Instance adds the component, which runs Awake.
        aud_BGMusic = gameObject.AddComponent<AudioSource>();
        aud_BGMusic.loop = true;
        aud_BGMusic.playOnAwake = true;
        aud_Effect = gameObject.AddComponent<AudioSource>();
        aud_Effect.loop = false;
        aud_Effect.playOnAwake = false;
        DontDestroyOnLoad(gameObject);
    }
    /// <summary>
    /// 播放背景音乐
    /// </summary>
    /// <param name="objName"></param>
    /// <param name="isRestart"></param>
    private void PlayBGMusicObj(object objName, bool isRestart = false)
    {
        //获取已经在播放的音乐名称
        string audName = string.Empty;
        if (aud_BGMusic.clip != null)
        {
            // The current clip name lets the check below skip replacing a piece that is already
            // set.
            audName = aud_BGMusic.clip.name;
        }
        var Audio = ResourcesTool.Instance.ResourcesLoad<AudioClip>(objName);
        if (Audio == null)
        {
            Debug.Log("AudioClip is null");
            return;
        }
        //获取音频播放的名称
        if (audName == Audio.name && !isRestart)
        {
            //名称一致且播放完 || 继续播放
            return;
        }

        // Reached when the clip differs or isRestart is true; with the same clip and no restart
        // nothing plays, so a stopped identical track stays stopped until PlayBGMusic() is called.
        aud_BGMusic.clip = Audio;
        aud_BGMusic.Play();
    }
    /// <summary>
    /// 播放背景音乐
    /// </summary>
    /// <param name="bgMusic"></param>
    /// <param name="isRestart"></param>
    public void PlayBGMusic(EnumResources.Audio_BGMusic bgMusic, bool isRestart = false)
    {
        PlayBGMusicObj(bgMusic, isRestart);
    }
    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="objName"></param>
    /// <param name="isEffect"></param>
    /// <param name="volume"></param>
    private void PlayEffectObj(object objName, bool isEffect = true, float volume = 1f)
    {
        AudioClip Audio = ResourcesTool.Instance.ResourcesLoad<AudioClip>(objName);
        if (Audio == null)
        {
            Debug.Log("AudioClip is null");
            return;
        }

        if (isEffect) //播放2d效果
        {
            // PlayOneShot scales the volume argument by the source volume, so after StopSound sets
            // it to 0 every effect is silent.
            aud_Effect.PlayOneShot(Audio, volume);
        }
        else //播放3D效果
        {
            // This path plays a temporary clip at the main camera position and does not use the
            // volume argument.
            AudioSource.PlayClipAtPoint(Audio, Camera.main.transform.position);
        }

    }
    // 播放音效
    public void PlayEffect(EnumResources.Auido_Effect effect, bool isEffect = true, float volume = 1)
    {
        PlayEffectObj(effect, isEffect, volume);
    }

    // 暂停音乐
    public void StopBGMusic()
    {
        aud_BGMusic.Stop();
    }
    // 开始播放音乐
    public void PlayBGMusic()
    {
        aud_BGMusic.Play();
    }

    // 暂停音效
    public void StopSound()
    {
        // Muting works through the volume, so a value set through aud_EffectVolume is replaced,
        // and PlaySound restores 1 rather than the earlier level.
        aud_Effect.volume = 0f;
    }
    // 开始音效
    public void PlaySound()
    {
        aud_Effect.volume = 1f;
    }
}
