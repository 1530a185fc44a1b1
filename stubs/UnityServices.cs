// Stand-ins for Unity's ad and analytics services (UnityEngine.Advertisements, UnityEngine.Analytics):
// plain, printing what they do; no service is reached.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static string gameId;
		public static bool isSupported => Application.platform != RuntimePlatform.LinuxPlayer;
		public static bool isInitialized { get; internal set; }

		// A non-empty game id makes the "video" and "rewardedVideo" placements ready.
		public static void Initialize(string id)
		{
			Host.Print("Unity Ads initialized: '" + id + "'");
			gameId = id;
			isInitialized = true;
		}

		public static bool IsReady(string placementId) =>
			isInitialized && !string.IsNullOrEmpty(gameId) && (placementId == "video" || placementId == "rewardedVideo");

		public static void Show(string placementId, ShowOptions showOptions = null)
		{
			Host.Print("Unity Ads plays: " + placementId);
			showOptions?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}

namespace UnityEngine.Analytics
{
	public enum Gender { Male, Female, Unknown }

	public static class Analytics
	{
		public static void CustomEvent(string customEventName) => Host.Print("Analytics event: " + customEventName);
		public static void SetUserGender(Gender gender) => Host.Print("Analytics gender: " + gender);
		public static void SetUserBirthYear(int birthYear) => Host.Print("Analytics birth year: " + birthYear);
	}
}
