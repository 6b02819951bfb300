using System;

/// <summary>
/// Where the fixed server addresses named in the code go. Every such address passes through
/// Url (or Host and Port where the code keeps the port apart), which puts _Host in place of
/// the address's host and, when _Port is not 0, _Port in place of its port; scheme and path stay.
/// The default is this machine, so no fixed address is ever called as written.
/// </summary>
public static class ServerHostConfig
{
	public static string _Host = "127.0.0.1";

	/// <summary>
	/// 0 keeps the port the address names.
	/// </summary>
	public static int _Port = 0;

	public static string Url(string url)
	{
		UriBuilder builder = new UriBuilder(Host(url));
		if (_Port != 0)
		{
			builder.Port = _Port;
		}
		return builder.Uri.AbsoluteUri;
	}

	/// <summary>
	/// A bare host ("8.8.8.8") becomes _Host; in a URL only the host part is replaced.
	/// </summary>
	public static string Host(string url)
	{
		if (url.Contains("://") == false)
		{
			return _Host;
		}
		string host = new Uri(url).Host;
		int start = url.IndexOf(host, url.IndexOf("://") + 3, StringComparison.OrdinalIgnoreCase);
		return url.Substring(0, start) + _Host + url.Substring(start + host.Length);
	}

	public static string Port(string port)
	{
		return _Port != 0 ? _Port.ToString() : port;
	}
}
