/*
 * Wraps BestHTTP requests. Create builds a request with an optional auth-token header and stores
 * it as _current. Post adds form fields and sends the request, and RetryPost and Abort act on that
 * same stored request. After each Post, SetData records a readable copy of the sent fields and the
 * endpoint URL. Only the latest request is tracked, so starting a new one replaces what RetryPost
 * would resend.
 */
using System;
using System.Collections.Generic;

using BestHTTP;
using BestHTTP.Forms;

using Newtonsoft.Json.Linq;

namespace Network
{
	public class HTTPControl
	{
		private HTTPRequest _current;

		public string _CryptionSendData;

		public string _DeCryptionSendData;

		private float _timeOut = 30f;

		public string _Protocol;

		public static string _AuthToken;

		public HTTPControl()
		{
		}

		public void Post(string url, Action<HTTPRequest, HTTPResponse, Exception> callback, List<HTTPControl.Data> dataList, bool showDebugMessage = true)
		{
			HTTPRequest request = this.Create(url, HTTPMethods.Post, callback);
			// The timeout is 30 seconds, taken from _timeOut.
			request.Timeout = this.GetTimeOut(this._timeOut);
			if (dataList != null)
			{
				foreach (HTTPControl.Data data in dataList)
				{
					request.AddField(data.name, data.value);
				}
			}
			request.Send();
			this.SetData(url, dataList);
			if (showDebugMessage)
			{
				this.DebugSendData();
			}
		}

		private TimeSpan GetTimeOut(float time)
		{
			return TimeSpan.FromSeconds((double)time);
		}

		public void RetryPost()
		{
			this._current.Send();
		}

		private void DebugSendData()
		{
		}

		private void SetData(string url, List<HTTPControl.Data> dataList)
		{
			this._CryptionSendData = string.Empty;
			this._DeCryptionSendData = string.Empty;
			if (dataList != null)
			{
				foreach (HTTPControl.Data data in dataList)
				{
					this._CryptionSendData += "Send Name : " + data.name + " Value : " + data.value + "\n";
					if (data.name.Equals("params"))
					{
						// The params field was encrypted with a key derived from the dt field's
						// timestamp, so decrypting it for the readable copy needs dt in the same
						// list.
						HTTPControl.Data timeData = dataList.Find((HTTPControl.Data item) => item.name.Equals("dt"));
						string timeKey = EncryptionNet.GetTimeKey(Convert.ToInt64(timeData.value));
						string decrypted = EncryptionNet.AESDecrypt128(data.value, timeKey);
						this._DeCryptionSendData += "Send Name : " + data.name + " Value : " + decrypted + "\n";
					}
				}
			}
			this._Protocol = url;
		}

		public void Get(string url, Action<HTTPRequest, HTTPResponse, Exception> callback)
		{
			this.Create(url, HTTPMethods.Get, callback).Send();
		}

		public void Abort()
		{
			if (this._current == null)
			{
				return;
			}
			// Clears and aborts the request; _current is then set to null, so a second Abort
			// returns early.
			this._current.Clear();
			this._current.Abort();
			this._current = null;
		}

		private HTTPRequest Create(string url, HTTPMethods method, Action<HTTPRequest, HTTPResponse, Exception> callback)
		{
			this._current = new HTTPRequest(new Uri(url), method, delegate (HTTPRequest req, HTTPResponse resp)
			{
				// Adapts BestHTTP's two-argument callback to a three-argument one that also
				// carries req.Exception.
				callback(req, resp, req.Exception);
			});
			this._current.FormUsage = HTTPFormUsage.Unity;
			if (HTTPControl._AuthToken != null)
			{
				// The header value joins the publisher ID and the token with a semicolon; for
				// example, ID 7 and token abc give 7;abc.
				this._current.AddHeader("auth-token", string.Format("{0};{1}", Singleton<PublisherManager>._Instance._PublisherID, HTTPControl._AuthToken));
			}
			return this._current;
		}

		public struct Data
		{
			public Data(string name, JObject value)
			{
				this.name = name;
				// The JObject is stored as its JSON text through ToString.
				this.value = value.ToString();
			}

			public Data(string name, string value)
			{
				this.name = name;
				this.value = value;
			}

			public string name;

			public string value;
		}
	}
}
