/*
 * Shows the new-season popup, counting the RP display from the previous season's value and then to
 * the current one.
 */
using UnityEngine;

public class UIPVPNewSeasonPop : MonoBehaviour
{
    public Animator _animator;
    public UILabel _seasonInfo;
    public UILabel _seasonTitle;
    public UILabel _currentSeasonName;
    public UITweenScore _seasonRP;

    int _currentRP;

    /// <summary>
    /// The RP counter first runs to beforeRP; currentRP is kept for the animator event that
    /// follows. The season is recorded through BLUtils so the popup is not offered again for it.
    /// </summary>
    public void Setup(int beforeRP, int currentRP, int season, string nickName)
    {
        _seasonTitle.text = DataString.GetUIString("New_Season_Ui_Title", "<>Value<>", season.ToString());
        _seasonInfo.text = DataString.GetUIString("New_Season_User_Noti", "<>Nickname<>", nickName);
        _currentSeasonName.text = DataString.GetUIString("New_Season_User_Info", "<>Value<>", season.ToString());
        _currentRP = currentRP;
        _seasonRP.Init();

        _seasonRP.StartCounter(beforeRP);
        AnimatorWrapper.Play(_animator, "play", 0, 0f, 1f);

        BLUtils.SetDontNextTimeShowBySeason(season);
    }
    /// <summary>
    /// Called by an animation event; the counter is reset and then counts to the stored
    /// current-season RP.
    /// </summary>
    public void SetAnimatorEventCurrentSeasonRP()
    {
        _seasonRP.Init();
        _seasonRP.StartCounter(_currentRP);
    }
    /// <summary>
    /// The back key is registered only when the animation reaches this event, so it cannot close
    /// the popup earlier.
    /// </summary>
    public void SetAnimatorEventActiveAndroidBackKey()
    {
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnClickConfirm);
    }

    /// <summary>
    /// Destroy takes effect after the current frame, so the back-key handler is still removed on
    /// the following line.
    /// </summary>
    public void OnClickConfirm()
    {
        Destroy(this.gameObject);
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnClickConfirm);
    }

}
