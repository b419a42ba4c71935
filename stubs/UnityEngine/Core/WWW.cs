// Stand-in for UnityEngine.WWW: file:// is read, localhost is fetched, any other host fails at once (no traffic leaves).
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		readonly Task<(byte[], string)> fetch;
		byte[] data;
		string err;

		public WWW (string url) {
			Uri u;
			if (!Uri.TryCreate (url, UriKind.Absolute, out u)) err = "Malformed URL";
			else if (u.IsFile) {
				try { data = File.ReadAllBytes (u.LocalPath); } catch (Exception e) { err = "Couldn't open file " + u.LocalPath + ": " + e.Message; }
			} else if ((u.Scheme == "http" || u.Scheme == "https") && (u.Host == "localhost" || u.Host == "127.0.0.1" || u.Host == "[::1]"))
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
		public void Dispose () { }
	}
}
