// Stand-in for UnityEngine.WWW: file:// is read, localhost is fetched, any other host fails at once (no traffic leaves),
// unless WWW_OTHER_HOSTS names a base (a file:// folder or a localhost address) that answers for it.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		readonly Task<(byte[], string)> fetch;
		byte[] data;
		string err;

		public WWW (string url) {
			Uri u;
			if (!Uri.TryCreate (OtherHost (url), UriKind.Absolute, out u)) err = "Malformed URL";
			else if (u.IsFile) {
				// A folder's address reads its index.html, as a web server does.
				try { data = File.ReadAllBytes (u.LocalPath.EndsWith ("/") ? u.LocalPath + "index.html" : u.LocalPath); } catch (Exception e) { err = "Couldn't open file " + u.LocalPath + ": " + e.Message; }
			} else if ((u.Scheme == "http" || u.Scheme == "https") && u.IsLoopback)
				fetch = Task.Run (async () => {
					try {
						HttpResponseMessage r = await client.GetAsync (u);
						byte[] b = await r.Content.ReadAsByteArrayAsync ();
						return (b, r.IsSuccessStatusCode ? null : (int)r.StatusCode + " " + r.ReasonPhrase);
					} catch (Exception e) {
						return (new byte[0], e.Message);
					}
				});
			else err = "Cannot resolve destination host";
			data ??= new byte[0];
		}

		// http(s)://HOST/PATH of a host other than this machine is read from BASE/HOST/PATH when WWW_OTHER_HOSTS is set.
		static string OtherHost (string url) {
			string b = Environment.GetEnvironmentVariable ("WWW_OTHER_HOSTS");
			Uri u;
			if (string.IsNullOrEmpty (b) || !Uri.TryCreate (url, UriKind.Absolute, out u) || u.Scheme != "http" && u.Scheme != "https" || u.IsLoopback) return url;
			return b.TrimEnd ('/') + "/" + u.Host + u.PathAndQuery;
		}

		void Finish () {
			if (fetch == null) return;
			(byte[] b, string e) = fetch.Result;
			data = b;
			err = e;
		}
		public bool isDone {
			get {
				if (fetch != null && !fetch.IsCompleted) fetch.Wait (TimeSpan.FromSeconds (10));
				return fetch == null || fetch.IsCompleted;
			}
		}
		public override bool keepWaiting => !isDone;
		public string error {
			get {
				if (isDone) Finish ();
				return err;
			}
		}
		public string text {
			get {
				if (isDone) Finish ();
				return System.Text.Encoding.UTF8.GetString (data);
			}
		}
		public static string EscapeURL (string s) => Uri.EscapeDataString (s ?? "").Replace ("%20", "+");
	}
}
