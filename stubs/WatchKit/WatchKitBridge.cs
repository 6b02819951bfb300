// Stand-in for the WatchKit bridge plug-in (an iOS native bridge to a paired Apple Watch): no watch here, so nothing is sent and no button message arrives.
public static class WatchKitBridge
{
	public static void InitialiseWithGroup (string appGroup) { }

	public static void RegisterListenerFor (string identifier) { }

	public static void SendMessage (string message, string key, string identifier) { }
}
