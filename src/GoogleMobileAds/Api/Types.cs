using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.SavedGame;

namespace GoogleMobileAds.Api
{
    public enum NativeAdType
	{
		/// <summary>
		/// Native Custom Template Ad
		/// </summary>
		CustomTemplate
	}

	/// <summary>
	/// Unknown is 0, so an unset Gender holds Unknown.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// Default value.
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// Indicates content appropriate for a male audience.
		/// </summary>
		Male = 1,

		/// <summary>
		/// Indicates content appropriate for a female audience.
		/// </summary>
		Female = 2
	}
}

namespace GoogleMobileAds.Common
{
	public interface IMobileAdsClient
	{
		void Initialize (string appId);
	}

	/// <summary>
	/// LoadAd returns nothing; the outcome arrives only through these two events, so handlers
	/// should be attached before calling it.
	/// </summary>
	public interface IAdLoaderClient
	{
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }

	/// <summary>
	/// Assets are looked up by string key; GetAvailableAssetNames lists the keys this ad offers to
	/// GetText and GetImageByteArray.
	/// </summary>
	public interface ICustomNativeTemplateClient
	{
		string GetTemplateId ();

		byte[] GetImageByteArray (string key);

		List<string> GetAvailableAssetNames ();

		string GetText (string key);

        void PerformClick(string assetName);

        void RecordImpression();
	}
}

namespace GooglePlayGames
{
	/// <summary>
	/// Internal, so only code in this assembly can implement or call it.
	/// </summary>
	internal interface IClientImpl
	{
		GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

		TokenClient CreateTokenClient(bool reset);

		/// <summary>
		/// Results come back through the callback, with a status code alongside the stats.
		/// </summary>
		void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

		void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
	}

	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}

namespace GooglePlayGames.BasicApi
{
	public enum VideoCaptureOverlayState
	{
		/// <summary>
		/// Unknown is -1, so default(VideoCaptureOverlayState), which is 0, is not a named member.
		/// </summary>
		Unknown = -1,
		/// <summary>The video overlay is being shown.</summary>
		Shown = 1,
		/// <summary>Video capture has started.</summary>
		Started = 2,
		/// <summary>Video capture has stopped.</summary>
		Stopped = 3,
		/// <summary>The video overlay has been dismissed, when capture is on it will stop capturing.</summary>
		Dismissed = 4
	}

	public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);

	/**
	 * The different video quality levels supported by the video recording API.
	 */
	public enum VideoQualityLevel
	{
		/// <summary>
		/// Unknown is -1, which makes SD the default(VideoQualityLevel) value at 0.
		/// </summary>
		Unknown = -1,
		/**
		 * A standard definition video recording, 480p
		 */
		SD = 0,
		/**
		 * A high definition video recording, 720p
		 */
		HD = 1,
		/**
		 * An extra high definition video recording, 1080p
		 */
		XHD = 2,
		/**
		 * A full high definition video recording, 1440p
		 */
		FullHD = 3,
	}

	/**
	 * The video capture mode. Developers should store this value in the saved
	 * game to re-initialize the video capture. The supported capture modes are:
	 * <br>
	 * Unknown, don't use.<br>
	 * File - Writes the captured video to a file, but may drop frames. (Default).
	 * Note this also works when capturing from the native overlay<br>
	 * Stream - Sends RGBA image data directly to a callback method. Not available
	 * for native overlay capture, and will result in a callback being called with
	 * an error parameter.
	 */
	public enum VideoCaptureMode
	{
		/// <summary>
		/// File is 0, so an unset field already holds the default capture mode.
		/// </summary>
		Unknown = -1,
		/**
		 * Used to capture video to a file asynchronously, but may drop frames to
		 * conserve processing power and memory.
		 */
		File = 0,
		/**
		 * Use to stream captured video frames to an array using a callback.
		 */
		Stream = 1,
	}

    /**
     * Specify the where the window should appear when showing a popup.
     */
    public enum Gravity
    {
        /// <summary>
        /// These match Android Gravity constants and combine bitwise. For example, TOP |
        /// CENTER_HORIZONTAL gives 48 | 1 = 49, top centre.
        /// </summary>
        TOP = 48,
        BOTTOM = 80,
        LEFT = 3,
        RIGHT = 5,
        CENTER_HORIZONTAL = 1
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Values start at 1; default(EventVisibility), which is 0, names neither member.
    /// </summary>
    public enum EventVisibility
    {
        /**
        * A hidden event is one that does not appear in client UIs, either in the
        * progress bar or in game on screen notifications.
        */
        Hidden = 1,

        /**
        * A revealed event is one that appears in the client UIs, either in the
        * progress bar or in game on screen notifications.
        */
        Revealed = 2
    }

    /// <summary>
    /// Fetch results always arrive through callbacks that receive a ResponseStatus first.
    /// </summary>
    public interface IEventsClient
    {

        /**
         * Asynchronous operation for fetching all events.
         *
         * @param source        Source to use when fetching.
         * @param callback      Callback to fire when done. The parameters will be the
         *                          status and the events which were loaded.
         */
        void FetchAllEvents(DataSource source, System.Action<ResponseStatus, List<IEvent>> callback);

        /**
         * Asynchronous operation for fetching a single event.
         *
         * @param source        Source to use when fetching.
         * @param eventId       eventId which will be loaded, may not be null
         * @param callback      Callback to fire when done. The parameters will be the
         *                          the eventId object which was loaded.
         */
        void FetchEvent(DataSource source, string eventId, System.Action<ResponseStatus, IEvent> callback);

        /**
         * Increments an event by the given numbers.
         *
         * @param eventId           Id of the event to increment.
         * @param stepsToIncrement  Number of steps to increment the event by, must
         *                          be greater than 0
         */
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
