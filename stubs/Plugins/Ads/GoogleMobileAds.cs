// Stand-in for the Google Mobile Ads (AdMob) plug-in: ads load at once, showing one prints a line.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public static class MobileAds {
		public static void Initialize(string appId) {
			Debug.Log("[AdMob] initialized (" + appId + ")");
		}
	}

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Top, Bottom }

	public class AdRequest {
		public class Builder {
			public Builder AddExtra(string key, string value) {
				return this;
			}

			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class Reward : EventArgs { }

	public class BannerView {
		string adUnitId;
		AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
			this.position = position;
		}

		/// <summary>
		/// An empty body here: no banner is requested, whereas the real LoadAd fetches one and
		/// shows it.
		/// </summary>
		public void LoadAd(AdRequest request) { }

		public void Show() {
			Debug.Log("[AdMob] banner " + position + " shown (" + adUnitId + ")");
		}

		public void Hide() {
			Debug.Log("[AdMob] banner " + position + " hidden (" + adUnitId + ")");
		}
	}

	public class InterstitialAd {
		string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public InterstitialAd(string adUnitId) {
			this.adUnitId = adUnitId;
		}

		/// <summary>
		/// Loads at once and never raises OnAdFailedToLoad, unlike the real plug-in, which loads
		/// over the network and may fail.
		/// </summary>
		public void LoadAd(AdRequest request) {
			loaded = true;
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void Show() {
			if (!loaded) return;
			loaded = false;
			Debug.Log("[AdMob] interstitial shown (" + adUnitId + ")");
			if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
			if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
		}
	}

	public class RewardBasedVideoAd {
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
		string adUnitId;

		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd(AdRequest request, string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public bool IsLoaded() {
			return adUnitId != null;
		}

		public void Show() {
			if (adUnitId == null) return;
			Debug.Log("[AdMob] rewarded video shown (" + adUnitId + ")");
			adUnitId = null;
			if (OnAdRewarded != null) OnAdRewarded(this, new Reward());
		}
	}
}
