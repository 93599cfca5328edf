// Stand-in for Unity's web requests (no engine here): UnityWebRequest does real HTTP with HttpClient
// (and reads file:// URLs) on a task; its operation's isDone flips when the task ends, which the
// coroutine loop polls. WWW sits on top of it. An AssetBundle here is a UTF-8 text file of lines
// "scene:<path>" (blank lines and lines starting with '#' are allowed): it names the scenes it holds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine.Networking
{
	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		public UnityWebRequest webRequest { get; internal set; }
	}

	public class UnityWebRequest : IDisposable
	{
		public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

		public const string kHttpVerbGET = "GET", kHttpVerbHEAD = "HEAD";
		static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

		readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>();
		UnityWebRequestAsyncOperation operation;
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		string requestUrl = "";
		int finished;
		bool aborted;
		internal long received, total = -1;

		public string url { get { return requestUrl; } set { requestUrl = MakeUrl(value); } }
		public string method { get; set; } = kHttpVerbGET;
		public int timeout { get; set; }
		public DownloadHandler downloadHandler { get; set; }
		public UploadHandler uploadHandler { get; set; }
		public bool isModifiable { get { return operation == null; } }
		public long responseCode { get; private set; } = -1;
		public Result result { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return finished != 0; } }
		public bool isNetworkError { get { return result == Result.ConnectionError; } }
		public bool isHttpError { get { return result == Result.ProtocolError; } }
		public float downloadProgress
		{
			get
			{
				if (operation == null) return -1f;
				if (isDone) return 1f;
				if (downloadHandler == null) return 0.5f;
				long all = Interlocked.Read(ref total);
				return all > 0 ? Math.Min(1f, (float)Interlocked.Read(ref received) / all) : 0f;
			}
		}

		public UnityWebRequest() { }
		public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
		{
			this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
		}

		public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null); }
		public static UnityWebRequest GetAssetBundle(string uri, uint version, uint crc) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerAssetBundle(uri, version, crc), null); }

		static string MakeUrl(string value)
		{
			if (string.IsNullOrEmpty(value)) return value ?? "";
			return value.Contains("://") ? value : "http://" + value;
		}

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			if (!isModifiable) throw new InvalidOperationException("UnityWebRequest has already been sent; cannot begin sending the request again");
			operation = new UnityWebRequestAsyncOperation { webRequest = this };
			Task.Run(Run);
			return operation;
		}
		[Obsolete("Use SendWebRequest.")]
		public UnityWebRequestAsyncOperation Send() { return SendWebRequest(); }

		public void Abort()
		{
			if (operation == null || isDone) return;
			aborted = true;
			Finish(Result.ConnectionError, "Request aborted");
			cancel.Cancel();
		}

		public void Dispose()
		{
			if (operation != null && !isDone) Abort();
			downloadHandler?.Dispose();
			uploadHandler?.Dispose();
		}

		async Task Run()
		{
			try
			{
				if (timeout > 0) cancel.CancelAfter(TimeSpan.FromSeconds(timeout));
				if (!Uri.TryCreate(requestUrl, UriKind.Absolute, out var uri)) { Finish(Result.ConnectionError, "Malformed URL"); return; }
				if (uri.IsFile)
				{
					if (!File.Exists(uri.LocalPath)) { Finish(Result.ConnectionError, "Cannot connect to destination host"); return; }
					var bytes = await File.ReadAllBytesAsync(uri.LocalPath, cancel.Token);
					responseCode = 0;
					Interlocked.Exchange(ref total, bytes.Length);
					Receive(bytes, bytes.Length);
					EndDownload(Result.Success, null);
					return;
				}
				using (var message = new HttpRequestMessage(new HttpMethod(method), uri))
				{
					if (uploadHandler != null)
					{
						message.Content = new ByteArrayContent(uploadHandler.data ?? new byte[0]);
						if (!string.IsNullOrEmpty(uploadHandler.contentType)) message.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType);
					}
					foreach (var h in requestHeaders)
						if (!message.Headers.TryAddWithoutValidation(h.Key, h.Value))
						{
							if (message.Content == null) message.Content = new ByteArrayContent(new byte[0]);
							message.Content.Headers.Remove(h.Key);
							message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
						}
					using (var response = await client.SendAsync(message, HttpCompletionOption.ResponseHeadersRead, cancel.Token))
					{
						responseCode = (long)response.StatusCode;
						Interlocked.Exchange(ref total, response.Content.Headers.ContentLength ?? -1);
						if (downloadHandler != null && method != kHttpVerbHEAD)
						{
							using (var stream = await response.Content.ReadAsStreamAsync(cancel.Token))
							{
								var buffer = new byte[16384];
								int n;
								while ((n = await stream.ReadAsync(buffer, 0, buffer.Length, cancel.Token)) > 0) Receive(buffer, n);
							}
						}
						int code = (int)response.StatusCode;
						if (code >= 400) EndDownload(Result.ProtocolError, "HTTP/" + response.Version.ToString(2) + " " + code + " " + response.ReasonPhrase);
						else EndDownload(Result.Success, null);
					}
				}
			}
			catch (OperationCanceledException) { Finish(Result.ConnectionError, aborted ? "Request aborted" : "Request timeout"); }
			catch (HttpRequestException e) { Finish(Result.ConnectionError, Describe(e)); }
			catch (Exception e) { Finish(Result.ConnectionError, e.Message); }
			finally { if (!isDone) Finish(Result.ConnectionError, "Request aborted"); }
		}

		static string Describe(HttpRequestException e)
		{
			switch (e.HttpRequestError)
			{
				case HttpRequestError.NameResolutionError: return "Cannot resolve destination host";
				case HttpRequestError.ConnectionError: return "Cannot connect to destination host";
				case HttpRequestError.SecureConnectionError: return "Unable to complete SSL connection";
				case HttpRequestError.ResponseEnded: return "Received no data in response";
				default: return e.Message;
			}
		}

		void Receive(byte[] bytes, int count)
		{
			downloadHandler?.ReceiveData(bytes, count);
			Interlocked.Add(ref received, count);
		}

		void EndDownload(Result outcome, string message)
		{
			string failure = downloadHandler?.Finish(requestUrl);
			if (failure != null && outcome == Result.Success) Finish(Result.DataProcessingError, failure);
			else Finish(outcome, message);
		}

		void Finish(Result outcome, string message)
		{
			if (Interlocked.CompareExchange(ref finished, 1, 0) != 0) return;
			result = outcome;
			error = message;
			operation.Complete();
		}
	}

	public class DownloadHandler : IDisposable
	{
		protected readonly MemoryStream buffer = new MemoryStream();
		public bool isDone { get; private set; }
		public byte[] data { get { lock (buffer) return buffer.ToArray(); } }
		public string text { get { return Encoding.UTF8.GetString(data); } }
		internal void ReceiveData(byte[] bytes, int count) { lock (buffer) buffer.Write(bytes, 0, count); }
		internal string Finish(string url) { isDone = true; return Completed(url); }
		protected virtual string Completed(string url) { return null; }
		public virtual void Dispose() { }
	}

	public sealed class DownloadHandlerBuffer : DownloadHandler
	{
		internal static T Checked<T>(UnityWebRequest www) where T : DownloadHandler
		{
			if (www == null) throw new NullReferenceException("Cannot get content from a null UnityWebRequest object");
			if (!www.isDone) throw new InvalidOperationException("Cannot get content from an unfinished UnityWebRequest object");
			if (www.isNetworkError || www.isHttpError) throw new InvalidOperationException(www.error);
			return (T)www.downloadHandler;
		}
	}

	public sealed class DownloadHandlerAssetBundle : DownloadHandler
	{
		List<string> scenes;
		AssetBundle bundle;
		bool made;

		public DownloadHandlerAssetBundle(string url, uint version, uint crc) { }

		protected override string Completed(string url)
		{
			scenes = AssetBundle.Parse(data);
			return scenes == null ? "Failed to decompress data for the AssetBundle '" + url + "'." : null;
		}

		public AssetBundle assetBundle
		{
			get
			{
				if (!isDone || scenes == null) return null;
				if (!made) { made = true; bundle = AssetBundle.Open(scenes, "downloaded"); }
				return bundle;
			}
		}

		public static AssetBundle GetContent(UnityWebRequest www) { return DownloadHandlerBuffer.Checked<DownloadHandlerAssetBundle>(www).assetBundle; }
	}

	public class UploadHandler : IDisposable
	{
		public byte[] data { get; protected set; }
		public string contentType { get; set; }
		public virtual void Dispose() { }
	}
}

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		UnityWebRequest request;

		public WWW(string url) { request = UnityWebRequest.Get(url); request.SendWebRequest(); }

		public bool isDone { get { return request.isDone; } }
		public override bool keepWaiting { get { return request != null && !request.isDone; } }
		public string text { get { return Ready() && !request.isNetworkError && request.downloadHandler != null ? request.downloadHandler.text : ""; } }

		bool Ready()
		{
			if (request.isDone) return true;
			if (request.url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				SpinWait.SpinUntil(() => request.isDone);
				return true;
			}
			Debug.LogError("You are trying to load data from a www stream which has not completed the download yet.\nYou need to yield the download or wait until isDone returns true.");
			return false;
		}

		public void Dispose()
		{
			if (request == null) return;
			request.Dispose();
			request = null;
		}
	}

	public static class Caching
	{
		public static bool ClearCache() { return true; }
	}

	public class AssetBundleCreateRequest : AsyncOperation
	{
		internal Task loading;
		internal List<string> scenes;
		internal string source;
		internal bool missing;
		AssetBundle bundle;
		bool made;

		public AssetBundle assetBundle
		{
			get
			{
				loading.Wait();
				if (!made)
				{
					made = true;
					if (missing) Debug.LogError("Unable to open archive file: " + source);
					else if (scenes == null) Debug.LogError("Failed to read data for the AssetBundle '" + source + "'.");
					else bundle = AssetBundle.Open(scenes, source);
				}
				return bundle;
			}
		}
	}

	public class AssetBundle : Object
	{
		static readonly List<AssetBundle> loadedBundles = new List<AssetBundle>();
		readonly string[] scenePaths;

		AssetBundle(List<string> scenes) { scenePaths = scenes.ToArray(); }

		public static AssetBundleCreateRequest LoadFromFileAsync(string path) { return LoadFromFileAsync(path, 0u); }
		public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc)
		{
			var request = new AssetBundleCreateRequest { source = path };
			request.loading = Task.Run(() =>
			{
				try
				{
					if (!File.Exists(path)) request.missing = true;
					else request.scenes = Parse(File.ReadAllBytes(path));
				}
				catch (Exception) { request.missing = true; }
				request.Complete();
			});
			return request;
		}

		public void Unload(bool unloadAllLoadedObjects) { DestroyNow(); }
		internal override void DestroyNow()
		{
			lock (loadedBundles) loadedBundles.Remove(this);
			base.DestroyNow();
		}

		public static void UnloadAllAssetBundles(bool unloadAllObjects)
		{
			AssetBundle[] all;
			lock (loadedBundles) all = loadedBundles.ToArray();
			foreach (var b in all) b.Unload(unloadAllObjects);
		}

		internal static string FindScene(string nameOrPath)
		{
			lock (loadedBundles)
				foreach (var b in loadedBundles)
					foreach (var p in b.scenePaths)
						if (string.Equals(p, nameOrPath, StringComparison.OrdinalIgnoreCase) || string.Equals(Path.GetFileNameWithoutExtension(p), nameOrPath, StringComparison.OrdinalIgnoreCase))
							return Path.GetFileNameWithoutExtension(p);
			return null;
		}

		internal static List<string> Parse(byte[] data)
		{
			string content;
			try { content = new UTF8Encoding(false, true).GetString(data); }
			catch (ArgumentException) { return null; }
			var scenes = new List<string>();
			foreach (var raw in content.Split('\n'))
			{
				string line = raw.Trim().TrimStart('\uFEFF');
				if (line.Length == 0 || line.StartsWith("#")) continue;
				if (!line.StartsWith("scene:") || line.Length == 6) return null;
				scenes.Add(line.Substring(6).Trim());
			}
			return scenes;
		}

		internal static AssetBundle Open(List<string> scenes, string source)
		{
			lock (loadedBundles)
			{
				if (loadedBundles.Any(b => b.scenePaths.Intersect(scenes, StringComparer.OrdinalIgnoreCase).Any()))
				{
					Debug.LogError("The AssetBundle '" + source + "' can't be loaded because another AssetBundle with the same files is already loaded.");
					return null;
				}
				var bundle = new AssetBundle(scenes) { name = Path.GetFileName(source) };
				loadedBundles.Add(bundle);
				return bundle;
			}
		}
	}
}
