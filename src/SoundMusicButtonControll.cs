using UnityEngine;

/// <summary>
/// Vibration setting of the option popup, named like SoundController's SoundON and SoundOFF.
/// </summary>
public class SoundMusicButtonControll : MonoBehaviour
{
    /// <summary>
    /// 1 makes a hit vibrate, which it does unless the player turned it off.
    /// </summary>
    public static int VibrateStateInt = 1;

    public void VibrateON()
    {
        VibrateStateInt = 1;
    }

    public void VibrateOFF()
    {
        VibrateStateInt = 0;
    }
}
