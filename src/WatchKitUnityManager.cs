using UnityEngine;

public class WatchKitUnityManager : MonoBehaviour 
{
	[SerializeField]
	private string m_appleGroup = "group.company.watchkitunity";

	void Start() 
	{
		// Initialise with group
		WatchKitBridge.InitialiseWithGroup(m_appleGroup);

		// waiting until setup is complete
		Invoke("RegisterListeners", 2.0f);
	}

	void RegisterListeners() 
	{
		// list of buttons on the apple watch
		WatchKitBridge.RegisterListenerFor("button_up");
		WatchKitBridge.RegisterListenerFor("button_down");
		WatchKitBridge.RegisterListenerFor("button_left");
		WatchKitBridge.RegisterListenerFor("button_right");

		WatchKitBridge.SendMessage("ready", "state", "state");
	}

	public void onMessageReceived(string identifier)
	{
		// basic apple watch calback
		switch (identifier) 
        {
            case "button_up":
                break;
            case "button_down":
                break;
            case "button_left":
                break;
            case "button_right":
                break;
            default: // this will catch any other message we get
                break;
        }
		// return the watch button tapped to the apple watch
		WatchKitBridge.SendMessage(identifier + " pressed", "state", "state");
	}

}
