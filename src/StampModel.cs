/*
 * Draws one slot of the hero stamp reward board. An unplayed slot shows its reward item with a
 * press-and-hold tooltip, and a played slot shows the hero's face and a done mark. Setup does all
 * the configuration and can schedule a delayed stamp animation. OnFinshAni passes the end of that
 * animation on to the callback given to Setup.
 */
using UnityEngine;

public class StampModel : MonoBehaviour
{
    public UILabel _rewardOrder;
    public GameObject _faceOffset;
    public GameObject _itemOffset;

    public UISprite _itemSpr;
    public UILabel _itemCount;

    public GameObject _rewardDone;
    public Animator _rewardAni;
    public GameObject _anchor;

    private System.Action _onFinshAni = null;
    private int _playedHeroIndex = 0;
    private DataForm.ItemHeader _itemHeader = null;
    private UIFaceAniManager _faceManager = new UIFaceAniManager();

    public void Setup(Model.PVP_Hero_Stamp info, int playedHeroIndex, bool playAni = false, System.Action onCallbackFinshAni = null)
    {
        _onFinshAni = onCallbackFinshAni;
        _playedHeroIndex = playedHeroIndex;

        SetItem(info, playedHeroIndex > 0);
        SetPlayedHero(playedHeroIndex);

        _rewardOrder.text = string.Format("{0}", info.PVP_Hero_Stamp_Idx);
        _rewardDone.SetActive(playedHeroIndex > 0);
       
        if (playAni == true)
        {
            // Waits a tenth of a second per stamp index, so stamp 3 starts after 0.3 s and
            // neighbouring stamps animate one after another.
            Invoke("invokePlayAni", info.PVP_Hero_Stamp_Idx * 0.1f);
        }
    }

    private void invokePlayAni()
    {
        // Only a played stamp (positive index) animates; zero or a negative index leaves it still.
        if (_playedHeroIndex <= 0)
        {
            return;
        }

        AnimatorWrapper.Play(_rewardAni, "play", 0, 0, 1);
    }

    private void SetPlayedHero(int playedHeroIndex)
    {
        if (playedHeroIndex == 0)
        {
            _faceOffset.SetActive(false);
            return;
        }

        // The played index is read directly as an eUnitName value.
        _faceManager.Setup(_faceOffset, (eUnitName)playedHeroIndex);
    }

    private void SetItem(Model.PVP_Hero_Stamp info, bool rewardDone)
    {
        // A claimed stamp hides the reward item and skips the tooltip registration.
        if (rewardDone)
        {
            _itemOffset.SetActive(false);
            return;
        }
        _itemHeader = DataForm.ItemHeader.GetItemHeader(info.Reward_Item_Idx);

        DataForm.ItemHeader.SetItemSpr(_itemSpr, _itemHeader._item_Type_Idx, _itemHeader._item_Icon_Name);
        _itemCount.text = string.Format("{0}", info.Reward_Item_Count);

        SetUseToolTip();
    }

    private void SetUseToolTip()
    {
        UIEventListener.Get(this.gameObject).onPress += OnPressItemInfo;
    }

    private void OnPressItemInfo(GameObject go, bool isPressed)
    {
        // Holding the press shows the tooltip for the cached item header, and releasing it hides
        // the tooltip.
        if (isPressed)
        {
            SingletonScene<ToolTipManager>.Instance.ShowToolTip(gameObject, go, _itemHeader, null);
        }
        else
        {
            SingletonScene<ToolTipManager>.Instance.HideToolTip();
        }
    }
    public void OnFinshAni()
    {
        if(_onFinshAni != null)
        {
            _onFinshAni();
        }
    }
}
