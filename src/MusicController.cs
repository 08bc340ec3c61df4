using UnityEngine;

/// <summary>
/// Scene-persistent singleton reached through Music, kept exactly as SoundController keeps Sound.
/// Each method switches the one looping background track.
/// </summary>
public class MusicController : MonoBehaviour
{
    public static MusicController Music;
    void Awake()
    {
        if (Music == null)
        {
            DontDestroyOnLoad(gameObject);
            Music = this;
        }
        else if (Music != this)
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// In order: menu, the five play tracks, spin.
    /// </summary>
    public AudioClip[] MusicClips;
    public AudioSource audiosource;

    public void BG_menu()
    {
        PlayMusic(0);
    }
    public void BG_play1()
    {
        PlayMusic(1);
    }
    public void BG_play2()
    {
        PlayMusic(2);
    }
    public void BG_play3()
    {
        PlayMusic(3);
    }
    public void BG_play4()
    {
        PlayMusic(4);
    }
    public void BG_play5()
    {
        PlayMusic(5);
    }
    public void BG_Spin()
    {
        PlayMusic(6);
    }

    void PlayMusic(int index)
    {
        audiosource.clip = MusicClips[index];
        audiosource.loop = true;
        audiosource.Play();
    }
}
