// Stands in for the Unity engine's WWW: reads file:// URLs from disk and fetches http(s) URLs with HttpClient.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		volatile bool done;
		byte[] data;
		string err;

		public WWW(string url)
		{
			this.url = url;
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				string path = Uri.UnescapeDataString(url.Substring(7));
				try { data = File.ReadAllBytes(path); }
				catch (Exception e) { err = "Couldn't open file " + path + ": " + e.Message; }
				done = true;
			}
			else if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
				Task.Run(Fetch);
			else { err = "<url> malformed"; done = true; }
		}
		async Task Fetch()
		{
			try
			{
				using (HttpResponseMessage r = await client.GetAsync(url))
				{
					if (r.IsSuccessStatusCode) data = await r.Content.ReadAsByteArrayAsync();
					else err = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
			}
			catch (Exception e) { err = e.InnerException != null ? e.InnerException.Message : e.Message; }
			done = true;
		}

		public string url { get; private set; }
		public bool isDone { get { return done; } }
		/// <summary>
		/// Progress here is only ever 0 or 1, unlike Unity's WWW, which reports fractional download
		/// progress between them.
		/// </summary>
		public float progress { get { return done ? 1 : 0; } }
		public string error { get { return done ? err : null; } }
		public byte[] bytes { get { return done && data != null ? data : new byte[0]; } }
		public string text
		{
			get
			{
				byte[] b = bytes;
				int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, skip, b.Length - skip);
			}
		}
		public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); }
		public void Dispose() { }
	}
}
