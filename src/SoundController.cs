/*
 * Keeps one persistent sound player across scene loads and plays short effect clips by fixed index
 * through a single shared AudioSource. The first instance to Awake registers itself in the static
 * Sound field and survives scene changes, and any later copy removes itself. Callers reach every
 * effect through Sound, so it must have run Awake first. Muting applies to the whole shared
 * source.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    /// <summary>
    /// Null until the first instance runs Awake.
    /// </summary>
    public static SoundController Sound;
    void Awake()
    {
        // The first instance claims the slot and persists; any other instance destroys its whole
        // GameObject, not just this component.
        if (Sound == null)
        {
            DontDestroyOnLoad(gameObject);
            Sound = this;
        }
        else if (Sound != this)
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Each play method reads one fixed slot, from 0 up to 31, so the array must hold at least 32
    /// clips in that order. A shorter array makes the higher-indexed methods throw
    /// IndexOutOfRangeException.
    /// </summary>
    public AudioClip[] SoundClips;
    /// <summary>
    /// Every effect plays on this one source, so muting it silences them all.
    /// </summary>
    public AudioSource audiosource;
    #region ON_OFF_SOUND
    public void SoundON()
    {
        audiosource.mute = false;
    }
    public void SoundOFF()
    {
        audiosource.mute = true;
    }
    #endregion
    #region ClickBtn
    public void ClickBtn()
    {
        // PlayOneShot layers each new clip over any still playing instead of restarting it, so
        // rapid calls overlap.
        audiosource.PlayOneShot(SoundClips[0]);
    }
    public void PlayerDamage()
    {
        audiosource.PlayOneShot(SoundClips[1]);
    }
    public void GunSwitch()
    {
        audiosource.PlayOneShot(SoundClips[2]);
    }
    public void EnemyDam1()
    {
        audiosource.PlayOneShot(SoundClips[3]);
    }
    public void EnemyDam2()
    {
        audiosource.PlayOneShot(SoundClips[4]);
    }
    public void EnemyDam3()
    {
        audiosource.PlayOneShot(SoundClips[5]);
    }
    public void EnemyDeath()
    {
        audiosource.PlayOneShot(SoundClips[6]);
    }
    public void ItemBomb()
    {
        audiosource.PlayOneShot(SoundClips[7]);
    }
    public void ItemshotGun()
    {
        audiosource.PlayOneShot(SoundClips[8]);
    }
    public void ItemlongGun()
    {
        audiosource.PlayOneShot(SoundClips[9]);
    }
    public void ActiveBomb()
    {
        audiosource.PlayOneShot(SoundClips[10]);
    }
    public void HitEnemy()
    {
        audiosource.PlayOneShot(SoundClips[11]);
    }
    public void PlayerDie()
    {
        audiosource.PlayOneShot(SoundClips[12]);
    }
    public void CallBackSuccess()
    {
        audiosource.PlayOneShot(SoundClips[13]);
    }
    public void WaitOpen()
    {
        audiosource.PlayOneShot(SoundClips[14]);
    }
    public void WaitClose()
    {
        audiosource.PlayOneShot(SoundClips[15]);
    }
    public void CoinCollect()
    {
        audiosource.PlayOneShot(SoundClips[16]);
    }
    public void SoundGetReady()
    {
        audiosource.PlayOneShot(SoundClips[17]);
    }
    public void SoundGo()
    {
        audiosource.PlayOneShot(SoundClips[18]);
    }
    public void AnimateGift()
    {
        audiosource.PlayOneShot(SoundClips[19]);
    }
    public void EnemyBreath()
    {
        audiosource.PlayOneShot(SoundClips[20]);
    }
    public void PopupShow()
    {
        audiosource.PlayOneShot(SoundClips[21]);
    }
    public void CountGift()
    {
        audiosource.PlayOneShot(SoundClips[22]);
    }
    public void SpinningSound()
    {
        audiosource.PlayOneShot(SoundClips[23]);
    }
    public void SpinningFinish()
    {
        audiosource.PlayOneShot(SoundClips[24]);
    }
    public void NewBest()
    {
        audiosource.PlayOneShot(SoundClips[25]);
    }
    public void AnimateGift1()
    {
        audiosource.PlayOneShot(SoundClips[26]);
    }
    public void JumpSound()
    {
        audiosource.PlayOneShot(SoundClips[27]);
    }
    public void DisactiveButtonSound()
    {
        audiosource.PlayOneShot(SoundClips[28]);
    }
    public void SpecialWeaponSound()
    {
        audiosource.PlayOneShot(SoundClips[29]);
    }
    public void CameraSound()
    {
        audiosource.PlayOneShot(SoundClips[30]);
    }
    public void DropBomb()
    {
        audiosource.PlayOneShot(SoundClips[31]);
    }
    #endregion
}
