// Stand-in for BestHTTP's HTTPRequest, HTTPMethods, HTTPRequestStates, HTTPManager and HTTPProxy (BestHTTP is not on this machine), over System.Net.Http.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace BestHTTP
{
	public enum HTTPMethods { Get, Post }

	public enum HTTPRequestStates { Initial, Processing, Finished, Error, Aborted, ConnectionTimedOut, TimedOut }

	public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

	public class HTTPProxy
	{
		public Uri Address { get; private set; }
		public object Credentials { get; private set; }

		/// <summary>
		/// The isTransparent argument is ignored in this stub, while BestHTTP keeps it on the proxy
		/// as IsTransparent.
		/// </summary>
		public HTTPProxy(Uri address, object credentials, bool isTransparent)
		{
			Address = address;
			Credentials = credentials;
		}
	}

	public static class HTTPManager
	{
		public static HTTPProxy Proxy { get; set; }
	}

	public class HTTPRequest
	{
		static readonly HttpClient Client = new HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

		readonly HTTPMethods _method;
		readonly OnRequestFinishedDelegate _callback;
		readonly List<KeyValuePair<string, string>> _fields = new List<KeyValuePair<string, string>>();
		readonly List<KeyValuePair<string, string>> _headers = new List<KeyValuePair<string, string>>();
		CancellationTokenSource _cancel;

		public Uri CurrentUri { get; private set; }
		public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(60);
		public Forms.HTTPFormUsage FormUsage { get; set; }
		public HTTPRequestStates State { get; private set; }
		public Exception Exception { get; private set; }
		public HTTPResponse Response { get; private set; }
		public HTTPProxy Proxy { get; set; }

		public HTTPRequest(Uri uri, HTTPMethods method, OnRequestFinishedDelegate callback)
		{
			CurrentUri = uri;
			_method = method;
			_callback = callback;
		}

		public void AddField(string name, string value) { _fields.Add(new KeyValuePair<string, string>(name, value)); }

		public void AddHeader(string name, string value) { _headers.Add(new KeyValuePair<string, string>(name, value)); }

		public void Clear()
		{
			_fields.Clear();
			_headers.Clear();
		}

		public void Abort()
		{
			if (State != HTTPRequestStates.Processing) return;
			State = HTTPRequestStates.Aborted;
			_cancel.Cancel();
		}

		public HTTPRequest Send()
		{
			// Send never reads Proxy, HTTPManager.Proxy or FormUsage, so the request goes out
			// without the proxy set there, unlike BestHTTP, which connects through it.
			var message = new HttpRequestMessage(_method == HTTPMethods.Post ? HttpMethod.Post : HttpMethod.Get, CurrentUri);
			if (_method == HTTPMethods.Post) message.Content = new FormUrlEncodedContent(_fields);
			foreach (var h in _headers) message.Headers.TryAddWithoutValidation(h.Key, h.Value);
			var cancel = _cancel = new CancellationTokenSource(Timeout);
			State = HTTPRequestStates.Processing;
			Exception = null;
			Response = null;
			Task.Run(async () =>
			{
				HTTPResponse response = null;
				HTTPRequestStates state = HTTPRequestStates.Finished;
				Exception error = null;
				try
				{
					using (HttpResponseMessage reply = await Client.SendAsync(message, cancel.Token))
						response = new HTTPResponse(this, reply, await reply.Content.ReadAsByteArrayAsync(cancel.Token));
				}
				catch (OperationCanceledException e)
				{
					state = State == HTTPRequestStates.Aborted ? HTTPRequestStates.Aborted : HTTPRequestStates.TimedOut;
					error = e;
				}
				catch (Exception e)
				{
					state = HTTPRequestStates.Error;
					error = e;
				}
				// Like BestHTTP, the callback runs on the main thread.
				UnityEngine.FrameLoop.Post(() =>
				{
					if (cancel != _cancel) return;
					State = state;
					Exception = error;
					Response = response;
					if (_callback != null) _callback(this, response);
				});
			});
			return this;
		}
	}
}

namespace BestHTTP.Forms
{
	public enum HTTPFormUsage { Unity }
}
