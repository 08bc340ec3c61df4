using UnityEngine;

/// <summary>
/// The player's saved totals and bests. Every value lives in PlayerPrefs and starts at 0, so it
/// outlives a scene reload. The best score is kept under "BestScore", the key Player2D reads for
/// the home screen.
/// </summary>
public class DataManager
{
    public static readonly DataManager Instance = new DataManager();

    public int Coins { get { return PlayerPrefs.GetInt("Coins"); } }
    public int Bullets { get { return PlayerPrefs.GetInt("Bullets"); } }
    public int Bombs { get { return PlayerPrefs.GetInt("Bombs"); } }
    public float BestScore { get { return PlayerPrefs.GetFloat("BestScore"); } }
    public float BestDistance { get { return PlayerPrefs.GetFloat("BestDistance"); } }

    public void AddCoins(int val)
    {
        PlayerPrefs.SetInt("Coins", Coins + val);
    }

    public void RemoveCoins(int val)
    {
        PlayerPrefs.SetInt("Coins", Coins - val);
    }

    public void AddBullets(int val)
    {
        PlayerPrefs.SetInt("Bullets", Bullets + val);
    }

    public void RemoveBullets(int val)
    {
        PlayerPrefs.SetInt("Bullets", Bullets - val);
    }

    public void AddBombs(int val)
    {
        PlayerPrefs.SetInt("Bombs", Bombs + val);
    }

    public void RemoveBombs(int val)
    {
        PlayerPrefs.SetInt("Bombs", Bombs - val);
    }

    public void NewBestScore(float val)
    {
        PlayerPrefs.SetFloat("BestScore", val);
    }

    public void NewBestDistance(float val)
    {
        PlayerPrefs.SetFloat("BestDistance", val);
    }
}
