namespace Com.Google.Android.Gms.Games.Stats
{
	/// <summary>
	/// Mirrors the Android Games Stats API; results arrive through a PendingResult rather than a
	/// direct return.
	/// </summary>
	public interface Stats
	{
		Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats (Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	}

	/// <summary>
	/// Carries a status through the inherited Result.getStatus alongside the loaded PlayerStats.
	/// </summary>
	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
	{
		PlayerStats getPlayerStats ();
	}
}


namespace GooglePlayGames.BasicApi
{
	/**
	 * Specifies whether data should be loaded from the network or from the local
	 * cache.
	 */
	public enum DataSource
	{
		/**
		* Loads data from the local cache if there's data there, then checks the
		* network for updates. If there isn't any data in the cache, waits for
		* the network.
		*/
		ReadCacheOrNetwork = 0,
		
		/**
		* Only reads from the network, ignoring any local cache.
		*/
		ReadNetworkOnly = 1,
	}
}

namespace Com.Google.Android.Gms.Common.Api
{
	/// <summary>
	/// Base of every API result; the status is the only member all results share.
	/// </summary>
	public interface Result
	{
		Status getStatus ();
	}

	/// <summary>
	/// The constraint guarantees every delivered result exposes getStatus.
	/// </summary>
	public interface ResultCallback<R> where R : Result
	{
		void onResult (R arg_Result_1);
	}
}

namespace GooglePlayGames.BasicApi
{
	/**
	 * Specifies different types of returned collection
	 */
	public enum LeaderboardCollection
	{
		/** 
		* Public (all) scores of the leaderboard will be retrieved.
		*/
		Public = 1,
		
		/**
		* Only scores of the user's social circles on the leaderboard will be retrieved.
		*/
		Social = 2
	}

	/**
	 * Specifies different time spans
	 */
	public enum LeaderboardTimeSpan
	{
		/** 
		* Scores from the current day.
		*/
		Daily = 1,
		
		/**
		* Scores from the current Week.
		*/
		Weekly = 2,
		
		/**
		* Scores from all time
		*/
		AllTime = 3
	}

	/**
	 * Specifies where the returned score collection starts.
	 */
	public enum LeaderboardStart
	{
		/**
		* Specifies that the score collection is loaded from the top. 
		*/
		TopScores = 1,
		
		/**
		* Specifies that the score collection is loaded centered around player's
		* score
		*/
		PlayerCentered = 2
	}
}
