// Stands in for the Unity engine: WWW, WWWForm, AssetBundle (files read at once, http(s) on a background task).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
	}

	public sealed class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		volatile bool done;
		byte[] data = new byte[0];
		string err;
		AssetBundle bundle;

		public WWW(string url) : this(url, (HttpContent)null) { }
		public WWW(string url, WWWForm form) : this(url, new FormUrlEncodedContent(form.fields)) { }

		WWW(string url, HttpContent post)
		{
			this.url = url;
			if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				var target = Redirect(url);
				Task.Run(async () =>
				{
					try
					{
						using var r = post == null ? await client.GetAsync(target) : await client.PostAsync(target, post);
						data = await r.Content.ReadAsByteArrayAsync();
						if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
					}
					catch (Exception e) { err = e.Message; }
					done = true;
				});
				return;
			}
			var path = (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? url.Substring(7) : url).Replace('\\', '/');
			try { data = File.ReadAllBytes(path); }
			catch (Exception e) { err = "Couldn't open file " + path + ": " + e.Message; }
			done = true;
		}

		// GAME_WEB_HOST (host:port) replaces the host and port of every http(s) address; the stand-in server speaks plain http
		static string Redirect(string url)
		{
			var to = Environment.GetEnvironmentVariable("GAME_WEB_HOST");
			if (string.IsNullOrEmpty(to)) return url;
			var b = new UriBuilder(url) { Scheme = "http" };
			int colon = to.LastIndexOf(':');
			if (colon > 0) { b.Host = to.Substring(0, colon); b.Port = int.Parse(to.Substring(colon + 1)); }
			else { b.Host = to; b.Port = -1; }
			return b.Uri.ToString();
		}

		readonly string url;
		public bool isDone => done;
		public string error => done ? err : null;
		public byte[] bytes => done ? data : new byte[0];
		public string text
		{
			get
			{
				var b = bytes;
				int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, skip, b.Length - skip);
			}
		}
		/// <summary>
		/// Unity decodes the downloaded image into the texture; this stub ignores the bytes and
		/// returns a new 2 by 2 texture on every read.
		/// </summary>
		public Texture2D texture => new Texture2D(2, 2);
		public AssetBundle assetBundle
		{
			get
			{
				if (!done || err != null) return null;
				var name = Path.GetFileNameWithoutExtension(new Uri(new Uri("file:///"), url.Replace('\\', '/')).AbsolutePath);
				return bundle ??= new AssetBundle(Resources.FromText(Uri.UnescapeDataString(name), data));
			}
		}
		/// <summary>
		/// Unity's Dispose aborts a running download and frees it; this one does nothing, so a
		/// started http task still runs and sets its fields.
		/// </summary>
		public void Dispose() { }
	}

	public sealed class AssetBundle : Object
	{
		internal AssetBundle(Object main) { mainAsset = main; name = main.name; }
		public Object mainAsset { get; }
		public Object[] LoadAll() => new[] { mainAsset };
		public void Unload(bool unloadAllLoadedObjects) { if (unloadAllLoadedObjects) mainAsset.destroyed = true; }
	}
}
