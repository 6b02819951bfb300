// Stand-in for the Firebase Unity SDK's Cloud Messaging (Firebase.Messaging): no device and no Firebase project here, so no token or message ever arrives.
using System;

namespace Firebase.Messaging
{
	public static class FirebaseMessaging
	{
		public static event EventHandler<TokenReceivedEventArgs> TokenReceived;
		public static event EventHandler<MessageReceivedEventArgs> MessageReceived;
	}

	public sealed class TokenReceivedEventArgs : EventArgs
	{
		public string Token { get; private set; }
	}

	public sealed class MessageReceivedEventArgs : EventArgs { }
}
