/*
 * Loads every asset under Resources/Sounds at Init and looks clips up by name. A clip plays on a
 * given AudioSource only while the saved audio switch is on.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : IManager
{
    List<AudioClip> _audioClips = new List<AudioClip>();
    public void Init()
    {
        Object[] audioClips = Resources.LoadAll("Sounds");
        foreach (var audioClip in audioClips)
        {
            _audioClips.Add(audioClip as AudioClip);
        }
    }

    public AudioClip GetAudioSound(string _soundName)
    {
        AudioClip soundAudioClip = null;
        for (int i = 0; i < _audioClips.Count; i++)
        {
            // There is no break, so with duplicate names the last match wins; the result is null
            // when nothing matches.
            if (_soundName == _audioClips[i].name)
                soundAudioClip = _audioClips[i];
        }

        return soundAudioClip;
    }

    /// <summary>
    /// 播放指定声效
    /// </summary>
    /// <param name="_audioSound"></param>
    public void PlayAudioSound(AudioSource _audioSource, AudioClip _audioSound)
    {
        // The switch is read on every call, so toggling it in the save data takes effect
        // immediately.
        if (!Manager.Get<ConfigManager>().Get<UserConfig>().GetData().audioSwitch)
            return;
        _audioSource.clip = _audioSound;
        _audioSource.Play();
    }

    public void Terminate()
    {

    }
}
