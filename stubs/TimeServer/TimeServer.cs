// Stand-in for the online time server the daily bonus asks (not to be had here): a tiny HTTP server
// on 127.0.0.1 that answers every GET with the current UTC time (plus Offset) as plain text in the
// round-trip form "yyyy-MM-ddTHH:mm:ssZ". Started by whoever needs it (a test or the start).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;

public static class TimeServer
{
	// Added to the answered time (a test may move the clock by days).
	public static TimeSpan Offset;
	static readonly Dictionary<int, HttpListener> listeners = new Dictionary<int, HttpListener>();

	public static void Start(int port)
	{
		lock (listeners)
		{
			if (listeners.ContainsKey(port)) return;
			var listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			listeners[port] = listener;
			listener.BeginGetContext(Answer, listener);
		}
	}

	public static void Stop(int port)
	{
		lock (listeners)
		{
			HttpListener listener;
			if (!listeners.TryGetValue(port, out listener)) return;
			listeners.Remove(port);
			listener.Close();
		}
	}

	static void Answer(IAsyncResult result)
	{
		var listener = (HttpListener)result.AsyncState;
		HttpListenerContext context;
		try
		{
			context = listener.EndGetContext(result);
			listener.BeginGetContext(Answer, listener);
		}
		catch (Exception) { return; }
		byte[] body = Encoding.UTF8.GetBytes((DateTime.UtcNow + Offset).ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture));
		context.Response.ContentType = "text/plain";
		context.Response.ContentLength64 = body.Length;
		context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
	}
}
