/*
 * Tests that the audio controller plays music and effects at the volumes set by saved preferences
 * or its volume fields, and logs a message when an effect clip file is missing. Each test compares
 * the captured Output text with the exact lines expected.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
    [Theory]
    [InlineData(false, "[audio] play backmusic (volume 1)\n[audio] stop backmusic\n[audio] effect button (volume 0)\n")]
    [InlineData(true, "[audio] play backmusic (volume 1)\n[audio] effect button (volume 1)\n")]
    public void SavedSettingsApplyOnHome(bool saved, string heard)
    {
        // With no saved preferences, the expected text has the music start and then stop, and the
        // button effect play at volume 0.
        if (saved)
        {
            PlayerPrefs.SetInt("music", 1);
            PlayerPrefs.SetInt("sound", 1);
        }
        Open("Home");
        // The effect is played after Home opens, so its logged volume shows the setting that Home
        // applied.
        AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.button);
        Assert.Equal(heard, Output);
    }

    [Fact]
    public void VolumesReachTheTwoSources()
    {
        AudioController.Instance.aud_EffectVolume = 0.5f;
        AudioController.Instance.aud_BGMusicVolume = 0.25f;
        AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.wingame);
        AudioController.Instance.PlayBGMusic(EnumResources.Audio_BGMusic.backmusic);
        Assert.Equal(0.25f, AudioController.Instance.aud_BGMusicVolume);
        Assert.Equal("[audio] effect wingame (volume 0.5)\n[audio] play backmusic (volume 0.25)\n", Output);
    }

    [Fact]
    public void MissingClipIsLogged()
    {
        string clip = Path.Combine(AppContext.BaseDirectory, "Resources", "Audio", "Effect", "hurt.wav");
        string away = Path.Combine(AppContext.BaseDirectory, "Resources", "moved.tmp");
        // Moving the clip file away makes loading fail. The finally block puts it back even if
        // PlayEffect throws, so later tests still find the file.
        File.Move(clip, away);
        try
        {
            AudioController.Instance.PlayEffect(EnumResources.Auido_Effect.hurt);
        }
        finally
        {
            File.Move(away, clip);
        }
        Assert.Equal("AudioClip is null\n", Output);
    }
}
