// Stand-in for the map server that LoaderBundle downloads a line's version and bundle from (the real
// one can't be had): a tiny HTTP server listening on 127.0.0.1 only. Under any folder
// (<platform>/<bundle version>/ as LoaderBundle builds its URLs) it answers
//   GET .../Version/CurrentVersion.txt  with the version number,
//   GET .../<line>                      with that line's bundle in the stand-in's AssetBundle format:
//                                       the UTF-8 line "scene:Assets/Scenes/<line>.unity",
// and 404 for anything else. A test or the start calls Start(...) and points LoaderBundle.ServerAddress
// at the address it returns.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class MapServer
{
	static HttpListener listener;
	static readonly HashSet<string> lines = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
	static readonly List<string> requests = new List<string>();

	// The number served as the current version.
	public static int Version { get; set; } = 1;
	// The base address ("http://127.0.0.1:port/") while running, else null.
	public static string Address { get; private set; }
	// The paths asked for so far, oldest first.
	public static string[] Requests { get { lock (requests) return requests.ToArray(); } }

	// Starts (or restarts) the server on a free port of 127.0.0.1 with a bundle for each line; returns its address.
	public static string Start(int version, params string[] lineNames)
	{
		Stop();
		Version = version;
		lock (lines) { lines.Clear(); lines.UnionWith(lineNames); }
		lock (requests) requests.Clear();
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		var l = new HttpListener();
		l.Prefixes.Add("http://127.0.0.1:" + port + "/");
		l.Start();
		listener = l;
		Address = "http://127.0.0.1:" + port + "/";
		new Thread(() => Serve(l)) { IsBackground = true, Name = "MapServer" }.Start();
		return Address;
	}

	public static void Stop()
	{
		if (listener == null) return;
		try { listener.Close(); } catch (ObjectDisposedException) { }
		listener = null;
		Address = null;
	}

	static void Serve(HttpListener l)
	{
		while (true)
		{
			HttpListenerContext context;
			try { context = l.GetContext(); }
			catch (Exception) { return; }
			try { Answer(context); }
			catch (Exception) { }
		}
	}

	static void Answer(HttpListenerContext context)
	{
		string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
		lock (requests) requests.Add(path);
		string[] parts = path.Trim('/').Split('/');
		string last = parts[parts.Length - 1];
		string body = null;
		if (context.Request.HttpMethod == "GET" || context.Request.HttpMethod == "HEAD")
		{
			if (parts.Length >= 2 && last == "CurrentVersion.txt" && parts[parts.Length - 2] == "Version")
				body = Version.ToString();
			else
				lock (lines) if (lines.Contains(last)) body = "scene:Assets/Scenes/" + last + ".unity\n";
		}
		var response = context.Response;
		byte[] bytes = Encoding.UTF8.GetBytes(body ?? "Not found");
		response.StatusCode = body == null ? 404 : 200;
		response.ContentType = "text/plain; charset=utf-8";
		response.ContentLength64 = bytes.Length;
		if (context.Request.HttpMethod != "HEAD") response.OutputStream.Write(bytes, 0, bytes.Length);
		response.Close();
	}
}
