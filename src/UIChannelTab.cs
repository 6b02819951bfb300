/*
 * Resets a channel tab by hiding every info object it holds and then the tab itself.
 */
using UnityEngine;

public class UIChannelTab : MonoBehaviour {

    public GameObject[] _serverInfo;

	public void Setup()
    {
        for (int i = 0; i < _serverInfo.Length; ++i)
        {
            _serverInfo[i].SetActive(false);
        }
        gameObject.SetActive(false);
    }
}
