// Stand-in for the AdMediation plug-in: its four links are built from ADMEDIATION_BASE_URL (a file:// folder or a localhost server); unset gives empty links, so fetches fail.
using System;
using System.Linq;

namespace AdMediation {
	public class AdsMediation {
		static string Link(string accountKey, bool isTestMode, string name) {
			string baseUrl = Environment.GetEnvironmentVariable("ADMEDIATION_BASE_URL");
			if (string.IsNullOrEmpty(baseUrl)) return string.Empty;
			string[] parts = { baseUrl.TrimEnd('/'), Uri.EscapeDataString(accountKey ?? ""), (isTestMode ? "test-" : "") + name + ".json" };
			return string.Join("/", parts.Where(p => p != ""));
		}

		public string GetAdsAPILink(string accountKey, bool isTestMode) {
			return Link(accountKey, isTestMode, "ads");
		}

		public string GetFallBackAPILink(string accountKey, bool isTestMode) {
			return Link(accountKey, isTestMode, "ads-fallback");
		}

		public string GetNetworksAPI(string accountKey, bool isTestMode) {
			return Link(accountKey, isTestMode, "networks");
		}

		public string GetFallBackNetworksAPI(string accountKey, bool isTestMode) {
			return Link(accountKey, isTestMode, "networks-fallback");
		}
	}
}
