/*
 * Forwards leaderboard and rate-game button presses to the scene's LeaderboardController.
 */
using UnityEngine;

public class HomeScripts : MonoBehaviour {

	public void ShowLeaderboard()
	{		
		FindObjectOfType<LeaderboardController>().ShowLB();
	}
	public void RateGame()
	{
		FindObjectOfType<LeaderboardController>().RateGame();
	}
}
