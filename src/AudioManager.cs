/*
 * Plays one looping background track and one-shot sound effects through two audio sources, with an
 * index into each clip array choosing what plays and one setter driving both volumes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioManager : SingletonBase<AudioManager>
{
    public AudioSource bgSource;
    public AudioSource soundSource;
    public AudioClip[] soundClips;
    public AudioClip[] backgroundMusic;

    void Start()
    {
        bgSource.volume = 0.5f;
        soundSource.volume = 0.5f;
        bgSource.loop = true;
        PlayBackgroundMusic(0);
    }

    public void PlayBackgroundMusic(int index)
    {
        // Indices outside the array are ignored; a valid one replaces the current clip and
        // restarts playback.
        if (index >= 0 && index < backgroundMusic.Length)
        {
            bgSource.clip = backgroundMusic[index];
            bgSource.Play();
        }
    }

    public void PlaySound(int index)
    {
        if (index >= 0 && index < soundClips.Length)
        {
            soundSource.PlayOneShot(soundClips[index]);
        }
    }

    public void SettingVolume(float volume) { 
        bgSource.volume = volume;
        soundSource.volume = volume;
    }
}
