/*
 * Base for lobby screens whose content buttons are the ContentType components found in the scene.
 * Setup finds them, builds or reuses each one's button widget, applies the subclass's show and
 * open rules, and then hooks every button to OnClickEvent. A click sets a waiting flag, plays the
 * pressed effect or the Spine open animation, and calls BtnAction with that content's battle mode
 * type. Further clicks are ignored until InitContentType, reached through AnimationReset, or Setup
 * clears the flag. The red-dot and event-mark setters loop over the ContentType array, so they
 * only work after Setup has filled it.
 */
using UnityEngine;

using DataTable;
using Network;
using PacketModel;

public abstract class UILobbyBtnActionBase : MonoBehaviour
{
    public float _btnWaitDelay;

    protected ContentType[] _contentTypes;
    protected ContentType _clickContentType;
    protected System.Action<eBattleModeType> _onFinshBtnWait;

    /// <summary>
    /// Set on click and cleared only by InitContentType or Setup; while it is true, every click is
    /// dropped.
    /// </summary>
    protected bool _isWaitingAnimation;
    protected GameObject _noticeAlarm;

    protected int _openLevel;

    /// <summary>
    /// Values handed to UISpineAnimator: open plays on press with open_ing queued after it, and
    /// close_ing plays on reset.
    /// </summary>
    protected enum BuildingAnimation
    {
        close_ing, open, open_ing  
    }

    /// <summary>
    /// Subclasses decide, per battle mode, whether the button is visible and whether it is
    /// unlocked; a visible but locked button gets the lock icon and a grey label.
    /// </summary>
    abstract protected bool IsShowLobbyButton(eBattleModeType type);
    abstract protected bool IsOpenLobbyContent(eBattleModeType type);

    //----------------------------------------------------------------------------------------------------------------
    virtual public void Setup()
    {
        // Clearing the flag first lets a re-run of Setup accept clicks even if an earlier press
        // was never reset.
        _isWaitingAnimation = false;
        // Content types must be found and their widgets built before RegistButton loops over them.
        SetContentTypes();
        SetLobbyNotice();
        RegistButton(_contentTypes);
    }

    virtual protected void SetLobbyNotice()
    {
    }

    virtual public void SetScreenMoveActive(bool isActive)
    {
    }

    //----------------------------------------------------------------------------------------------------------------
    virtual protected void BtnAction(eBattleModeType modeType) {}

    //----------------------------------------------------------------------------------------------------------------
    //----------------------------------------------------------------------------------------------------------------
    private void RegistButton(ContentType[] contentTypes)
    {
        for (int i = 0; i < _contentTypes.Length; i++)
        {
            UIEventListener.Get(_contentTypes[i]._button).onClick += OnClickEvent;
        }
    }

    //----------------------------------------------------------------------------------------------------------------
    private void OnClickEvent(GameObject go)
    {
        // Drops the click while an earlier press is still waiting to be reset.
        if (IsWaitingAnimation()) return;
        
        // Screen movement is switched off here and switched back on by InitContentType.
        SetScreenMoveActive(false);
        _isWaitingAnimation = true;
        
        BtnOnClickAnimation(go.GetComponent<ContentType>(), BtnAction);
    }

    //----------------------------------------------------------------------------------------------------------------
    private void BtnOnClickAnimation(ContentType contentType, System.Action<eBattleModeType> onFinsh)
    {
        _onFinshBtnWait = onFinsh;
        _clickContentType = contentType;
		
        // The pressed effect takes priority, and the Spine animation plays only when no effect
        // object is set. A content with neither just runs the action.
        if (contentType._pressedEffect != null)
        {
            contentType._pressedEffect.SetActive(true);
        }
        else if (contentType._skeletonAnimation != null)
        {
            UISpineAnimator.Play(contentType._skeletonAnimation, BuildingAnimation.open, false);
            UISpineAnimator.Add(contentType._skeletonAnimation, BuildingAnimation.open_ing, false);
        }

        // The action is called right after the effect starts, and the stored content type is the
        // one InitContentType later reverts.
        _onFinshBtnWait(_clickContentType._content);
    }

    //----------------------------------------------------------------------------------------------------------------
    public void InitContentType()
    {
        // If nothing has been clicked yet there is nothing to revert, but screen movement and the
        // flag are still reset.
        if (_clickContentType != null)
        {
            if (_clickContentType._pressedEffect != null)
            {
                _clickContentType._pressedEffect.SetActive(false);
            }
            else if (_clickContentType._skeletonAnimation != null)
            {
                UISpineAnimator.Play(_clickContentType._skeletonAnimation, BuildingAnimation.close_ing, false);
            }
        }

        SetScreenMoveActive(true);
        _isWaitingAnimation = false;
    }

    //----------------------------------------------------------------------------------------------------------------
    public void AnimationReset()
    {
        InitContentType();
    }

    //----------------------------------------------------------------------------------------------------------------
    public bool IsWaitingAnimation()
    {
        return _isWaitingAnimation;
    }

    //----------------------------------------------------------------------------------------------------------------
    //----------------------------------------------------------------------------------------------------------------
    void SetContentTypes()
    {
        // Collects every active ContentType in the scene, not only those under this object.
        _contentTypes = FindObjectsOfType<ContentType>();
        SetContentStatus(_openLevel);
    }

    void SetUIButton(int contentType)
    {
        UIMainLobbyBtnType type;
        GameObject obj;
        // If no widget is preassigned, the lobby button prefab is created under the content, put
        // on the content's layer, and handed to SetButtonScale, which subclasses may override.
        if (_contentTypes[contentType]._btnType == null)
        {
            obj = BLUtils.CreateGameObjectWithParent(_contentTypes[contentType].gameObject, "UI/Lobby/ui_lobby_main_btn");
            NGUITools.SetLayer(obj, _contentTypes[contentType].gameObject.layer);
            type = obj.GetComponent<UIMainLobbyBtnType>();
            SetButtonScale(obj.transform);
        }
        else
        {
            type = _contentTypes[contentType]._btnType;
        }

        var localizeLabel = type._labelBase.GetComponent<LocalizeUILabel>();
        localizeLabel.key = _contentTypes[contentType]._localizeLabelKey;

        // The widget's lock icon and labels are cached on the ContentType so that SetContentStatus
        // can drive them directly.
        _contentTypes[contentType]._disableButton = type._iconLock;
        _contentTypes[contentType]._label = type._labelBase;
        _contentTypes[contentType]._labelLockInfo = type._labelLock;

        _contentTypes[contentType]._btnType = type;

        // New and reused buttons start with the red dot off; SetRedAlarm turns it on later.
        SetRedAlarm(_contentTypes[contentType]._content, false);
    }

    //----------------------------------------------------------------------------------------------------------------
    public void SetRedAlarm(eBattleModeType contentType, bool isOn)
    {
        // Every ContentType with the matching mode is updated, so duplicates change together.
        for (int i = 0; i < _contentTypes.Length; i++)
        {
            if (_contentTypes[i]._content != contentType || _contentTypes[i] == null)
                continue;

            _contentTypes[i]._btnType._redAlarm.SetActive(isOn);
        }
    }
    protected virtual void SetButtonScale(Transform target)
    {
    }
    //----------------------------------------------------------------------------------------------------------------
    void SetContentStatus(int teamLevel)
    {
        for (int i = 0; i < _contentTypes.Length; i++)
        {
            SetUIButton(i);
            
            var showLobbyButton = IsShowLobbyButton(_contentTypes[i]._content);
            BLUtils.SetGameObjectActive(_contentTypes[i].gameObject, showLobbyButton);

            var isOpenContent = IsOpenLobbyContent(_contentTypes[i]._content);
            // Locked content shows the lock icon and a flat light-grey label (214, 214, 214),
            // while unlocked content uses white with the gradient.
            BLUtils.SetGameObjectActive(_contentTypes[i]._disableButton, !isOpenContent);
            _contentTypes[i]._label.applyGradient = isOpenContent;
            _contentTypes[i]._label.color = isOpenContent ? Color.white : BLUtils.GetColorRGBA(214, 214, 214, 1f);
            // The lock label's level comes from GetContentOpenLevel, which subclasses may
            // override.
            _contentTypes[i]._labelLockInfo.text = BLUtils.GetLevelString(GetContentOpenLevel(_contentTypes[i]._content));
        }

        SetEventDoubleMark();
    }

    //----------------------------------------------------------------------------------------------------------------
    virtual protected int GetContentOpenLevel(eBattleModeType type)
    {
        return BLUtils.GetContentOpenLevel(type);
    }

    public virtual void SetEventDoubleMark()
    {
        for (int i = 0; i < _contentTypes.Length; i++)
        {
            if (_contentTypes[i] == null)
                continue;

            // The event controller decides per mode: a matching button shows the bonus-event
            // notice, and every other button has it hidden.
            if (SingletonMono<EventController>.Instance.IsMainLobbyUse(_contentTypes[i]._content))
            {
                _contentTypes[i]._btnType._lblBonusEvent.text = DataString.GetUIString("Double_Events_Notice");
                _contentTypes[i]._btnType._objBonusEvent.SetActive(true);
            }
            else
            {
                _contentTypes[i]._btnType._objBonusEvent.SetActive(false);
            }
        }
    }
}
