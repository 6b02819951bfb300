using UnityEngine;

/// <summary>
/// One selectable battle-mode button. Setup sets its toggle, labels it with the mode's display name
/// and stores the callback, which OnClick calls with this button.
/// </summary>
public class PVPSelectType : MonoBehaviour
{
    public eBattleModeType _modeType;
    public UIButtonToogle _toogleBtn;
    public UILabel _btnName;
    System.Action<PVPSelectType> _callback;
    public void Setup(bool isActive, eBattleModeType battleMode, System.Action<PVPSelectType> onClick=null)
    {
        SetToogle(isActive);
        BLUtils.SetLabelText(_btnName, BLUtils.GetPVPModeName((int)battleMode));
        _callback = onClick;
    }

    public void SetToogle(bool isActive)
    {
        _toogleBtn.Setup(isActive);
    }

    public void OnClick()
    {
        if(_callback != null)
        {
            _callback(this);
        }
    }
}
