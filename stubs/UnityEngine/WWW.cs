// Stand-in for Unity's WWW: a real HTTP GET on a background task. The setting WWW_PROXY
// (e.g. http://127.0.0.1:8080) sends every request through a proxy on this machine, which is how a
// run points the game's server names at the score server stand-in; without it no request leaves
// the machine and each one ends with an error, so the game takes its offline path.
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		readonly Task task;
		public string url { get; }
		public string text { get; private set; } = "";
		public string error { get; private set; }

		public WWW (string url)
		{
			this.url = url;
			task = Task.Run (Get);
		}

		async Task Get ()
		{
			string proxy = Environment.GetEnvironmentVariable ("WWW_PROXY");
			if (string.IsNullOrEmpty (proxy)) { error = "Could not resolve host: no network here (WWW_PROXY is not set)"; return; }
			try {
				using (var handler = new HttpClientHandler { Proxy = new WebProxy (proxy), UseProxy = true })
				using (var client = new HttpClient (handler) { Timeout = TimeSpan.FromSeconds (10) }) {
					var response = await client.GetAsync (url);
					text = await response.Content.ReadAsStringAsync ();
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception ex) {
				error = ex.Message;
			}
		}

		public bool isDone { get { return task.IsCompleted; } }

		/// <summary>A coroutine that yields this waits for the answer; the frame holds until it came.</summary>
		internal bool Wait () { task.Wait (TimeSpan.FromSeconds (15)); return isDone; }

		/// <summary>UTF-8 percent-encoding, space as '+'.</summary>
		public static string EscapeURL (string s)
		{
			var sb = new StringBuilder ();
			foreach (byte b in Encoding.UTF8.GetBytes (s)) {
				char c = (char)b;
				if (b < 128 && (char.IsLetterOrDigit (c) || c == '-' || c == '_' || c == '.' || c == '*')) sb.Append (c);
				else if (c == ' ') sb.Append ('+');
				else sb.Append ('%').Append (b.ToString ("x2"));
			}
			return sb.ToString ();
		}
	}
}
