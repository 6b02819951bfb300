/*
 * Shows a guild notice as a scrolling label, and hides the whole object when the notice is null or
 * empty.
 */
using UnityEngine;

public class GuildLobbyNotice : MonoBehaviour {

    public UILabel _notice;
    public UILabelScrollTweener _tweener;

    public void Set(string notice)
    {
        if (string.IsNullOrEmpty(notice))
        {
            this.gameObject.SetActive(false);
            return;
        }
            
        this.gameObject.SetActive(true);
        this._notice.text = notice;
        this._tweener.StartScroll();
    }
}
