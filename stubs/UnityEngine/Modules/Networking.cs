// Stand-in for Unity's UnityWebRequest and WWW (Unity is not on this machine): requests go to System.Net.Http (files are read
// from disk) on a worker thread and complete on the frame loop, as on Unity's main thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		public byte[] data { get; internal set; }
		public string text => data == null ? null : System.Text.Encoding.UTF8.GetString(data);
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		public UnityWebRequest webRequest { get; internal set; }
	}

	public class UnityWebRequest : IDisposable
	{
		static readonly HttpClient _client = new HttpClient();
		UnityWebRequestAsyncOperation _op;
		internal byte[] _body;
		internal Dictionary<string, string> _headers = new Dictionary<string, string>();
		public string url { get; set; }
		public string method { get; set; }
		public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();
		public bool isDone { get; private set; }
		public bool isNetworkError { get; private set; }
		public bool isHttpError => responseCode >= 400;
		public string error { get; private set; }
		public long responseCode { get; private set; }
		/// <summary>
		/// Progress jumps from 0 to 1 when the request finishes, where Unity reports partial
		/// progress during the download.
		/// </summary>
		public float downloadProgress => isDone ? 1f : 0f;

		public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
		public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET");

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			if (_op != null) return _op;
			_op = new UnityWebRequestAsyncOperation { webRequest = this };
			Task.Run(async () =>
			{
				byte[] data = null; long code = 0; string err = null; bool netErr = false;
				try
				{
					if (Uri.TryCreate(url, UriKind.Absolute, out Uri u) && (u.Scheme == "http" || u.Scheme == "https"))
					{
						using (var msg = new HttpRequestMessage(new HttpMethod(method), u))
						{
							if (_body != null) msg.Content = new ByteArrayContent(_body);
							foreach (var h in _headers)
								if (!msg.Headers.TryAddWithoutValidation(h.Key, h.Value))
								{
									msg.Content = msg.Content ?? new ByteArrayContent(new byte[0]);
									msg.Content.Headers.Remove(h.Key);
									msg.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
								}
							using (HttpResponseMessage res = await _client.SendAsync(msg))
							{
								code = (long)res.StatusCode;
								data = await res.Content.ReadAsByteArrayAsync();
								if (code >= 400) err = "HTTP/1.1 " + code + " " + res.ReasonPhrase;
							}
						}
					}
					else
						data = File.ReadAllBytes(u != null && u.IsFile ? u.LocalPath : url);
				}
				catch (Exception e) { netErr = true; err = e is FileNotFoundException || e is DirectoryNotFoundException ? "Cannot connect to destination host" : e.Message; }
				FrameLoop.Post(() =>
				{
					downloadHandler.data = data; responseCode = code; error = err; isNetworkError = netErr;
					isDone = true; _op._done = true;
				});
			});
			return _op;
		}

		public void Dispose() { }
	}

	public static class UnityWebRequestTexture
	{
		/// <summary>
		/// The request keeps the plain DownloadHandler, so it yields raw bytes and no texture,
		/// unlike Unity's texture download handler.
		/// </summary>
		public static UnityWebRequest GetTexture(string uri) => UnityWebRequest.Get(uri);
	}
}

namespace UnityEngine
{
	public class WWWForm
	{
		readonly List<(string name, byte[] value, string fileName, string mime)> _fields = new List<(string, byte[], string, string)>();
		HttpContent _content;
		public void AddField(string fieldName, string value) { _fields.Add((fieldName, System.Text.Encoding.UTF8.GetBytes(value ?? ""), null, null)); _content = null; }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) { _fields.Add((fieldName, contents, fileName, mimeType)); _content = null; }
		// URL-encoded, or multipart once binary data is added.
		HttpContent Content
		{
			get
			{
				if (_content != null) return _content;
				if (_fields.TrueForAll(f => f.fileName == null))
				{
					var pairs = new List<KeyValuePair<string, string>>();
					foreach (var f in _fields) pairs.Add(new KeyValuePair<string, string>(f.name, System.Text.Encoding.UTF8.GetString(f.value)));
					return _content = new FormUrlEncodedContent(pairs);
				}
				var multi = new MultipartFormDataContent();
				foreach (var f in _fields)
				{
					var part = new ByteArrayContent(f.value);
					if (f.mime != null) part.Headers.TryAddWithoutValidation("Content-Type", f.mime);
					if (f.fileName != null) multi.Add(part, f.name, f.fileName); else multi.Add(part, f.name);
				}
				return _content = multi;
			}
		}
		public byte[] data => Content.ReadAsByteArrayAsync().Result;
		public Dictionary<string, string> headers => new Dictionary<string, string> { { "Content-Type", Content.Headers.ContentType.ToString() } };
	}

	// A GET, or a POST when there is a body; done once the request has finished on the frame loop.
	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly UnityWebRequest _req;
		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			_req = new UnityWebRequest(url, postData != null ? "POST" : "GET") { _body = postData };
			if (headers != null) foreach (var h in headers) _req._headers[h.Key] = h.Value;
			_req.SendWebRequest();
		}
		public bool isDone => _req.isDone;
		public override bool keepWaiting => !_req.isDone;
		public string error => _req.isDone ? _req.error : null;
		public byte[] bytes => _req.downloadHandler.data ?? new byte[0];
		public string text => _req.downloadHandler.text ?? "";
		public void Dispose() => _req.Dispose();
	}
}
