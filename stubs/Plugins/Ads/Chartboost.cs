// Stand-in for the Chartboost SDK's Chartboost, CBLocation and CBImpressionError: ads cache at once, showing one prints a line.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK {
	public enum CBImpressionError { }

	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;

		CBLocation(string name) {
			this.name = name;
		}

		public override string ToString() {
			return name;
		}
	}

	public static class Chartboost {
		static bool initialized, autoCache;
		static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>(), videos = new HashSet<CBLocation>();

		/// <summary>
		/// Never raised here, whereas the real SDK raises it when an interstitial fails to load.
		/// </summary>
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static event Action<CBLocation> didCloseInterstitial, didDismissInterstitial, didDismissRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		public static void CreateWithAppId(string appId, string appSignature) {
			initialized = true;
			Debug.Log("[Chartboost] started (" + appId + ")");
		}

		public static bool isInitialized() {
			return initialized;
		}

		public static void setAutoCacheAds(bool autoCacheAds) {
			autoCache = autoCacheAds;
		}

		public static void cacheInterstitial(CBLocation location) {
			if (initialized) interstitials.Add(location);
		}

		public static void cacheRewardedVideo(CBLocation location) {
			if (initialized) videos.Add(location);
		}

		public static bool hasInterstitial(CBLocation location) {
			return interstitials.Contains(location);
		}

		public static bool hasRewardedVideo(CBLocation location) {
			return videos.Contains(location);
		}

		static bool Ready(HashSet<CBLocation> cached, CBLocation location) {
			return initialized && (cached.Remove(location) || autoCache);
		}

		public static void showInterstitial(CBLocation location) {
			if (!Ready(interstitials, location)) return;
			Debug.Log("[Chartboost] interstitial shown (" + location + ")");
			if (autoCache) cacheInterstitial(location);
			if (didDismissInterstitial != null) didDismissInterstitial(location);
			if (didCloseInterstitial != null) didCloseInterstitial(location);
		}

		public static void showRewardedVideo(CBLocation location) {
			if (!Ready(videos, location)) return;
			Debug.Log("[Chartboost] rewarded video shown (" + location + ")");
			if (autoCache) cacheRewardedVideo(location);
			// A fixed reward of 1 and no video; the real SDK plays one and passes the configured
			// reward.
			if (didCompleteRewardedVideo != null) didCompleteRewardedVideo(location, 1);
			if (didDismissRewardedVideo != null) didDismissRewardedVideo(location);
		}
	}
}
