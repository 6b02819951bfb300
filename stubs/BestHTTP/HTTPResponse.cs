// Stand-in for BestHTTP's HTTPResponse (BestHTTP is not on this machine): the reply of a System.Net.Http request.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace BestHTTP
{
	public class HTTPResponse
	{
		public HTTPRequest baseRequest { get; private set; }
		public int StatusCode { get; private set; }
		public string Message { get; private set; }
		public int VersionMajor { get; private set; }
		public int VersionMinor { get; private set; }
		public Dictionary<string, List<string>> Headers { get; private set; }
		public byte[] Data { get; private set; }
		public string DataAsText { get { return Data == null ? null : Encoding.UTF8.GetString(Data); } }

		public HTTPResponse(HTTPRequest request, HttpResponseMessage reply, byte[] data)
		{
			baseRequest = request;
			StatusCode = (int)reply.StatusCode;
			Message = reply.ReasonPhrase;
			VersionMajor = reply.Version.Major;
			VersionMinor = reply.Version.Minor;
			Data = data;
			// BestHTTP keeps header names in lower case.
			Headers = new Dictionary<string, List<string>>();
			foreach (var h in reply.Headers.Concat(reply.Content.Headers))
				Headers[h.Key.ToLowerInvariant()] = h.Value.ToList();
		}
	}
}
