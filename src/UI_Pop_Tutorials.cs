/*
 * Runs the tutorial overlay for one Tutorial_Event at a time. ShowTutorial stores the event,
 * switches on the background that matches the event type, places the hand pointer and passes the
 * event to that background's Tutorial_Interface. The later fade, click and two-hand handlers read
 * the stored _tEvent, so ShowTutorial must run first. While the tutorial-anchor cheat is on, the
 * pointers are re-parented onto TutorialDummy objects, matched by battle mode type and dummy
 * index. For two-hand steps, a press on a hand marker is forwarded to the UIEventTrigger under the
 * latest touch, found by a 2D raycast for the first hand and a 3D raycast for the second. That
 * trigger is remembered so the release reaches the same one.
 */
using UnityEngine;

public class UI_Pop_Tutorials : MonoBehaviour
{
    /// <summary>
    /// Tutorial_Event.Type이 Say이고 PosX, PosY가 모두 0일 때 UNABLE_HAND_POS에 정의된 값을 적용한다.
    /// 손가락 표시를 멀리 밀어내는 방식으로 처리한다.
    /// </summary>
    public static int UNABLE_HAND_POS = 2000;

    /// <summary>
    /// Chosen only from the clicked object's name; see GetTwoHandType.
    /// </summary>
    public enum TwoHandType
    {
        None,
        First,
        Second,
    }

    /// <summary>
    /// Indexed by (int)eTutorial_EventType, so it needs an entry for every type value in use, None
    /// included.
    /// </summary>
    public GameObject[] _background;
    /// <summary>
    /// Indexed by the Box_Shape_Idx of TutorialManager's current event; at most one collider is
    /// active at a time.
    /// </summary>
    public GameObject[] _goCollider;
    public GameObject _goCollAll;    
    public GameObject _goHandPoint;

    public GameObject _gotwohandFirst;
    public GameObject _gotwohandSecond;

    public UISprite _goFade;
    public GameObject _goDashObject;
    public GameObject _goSkip;

    [HideInInspector] private DataForm.Tutorial_Event _tEvent;

    /// <summary>
    /// Filled by the first dummy lookup and reused by every later lookup.
    /// </summary>
    private TutorialDummy[] _tutorialDummys;
    /// <summary>
    /// Filled by OnClickTwoHand and read by OnReleaseTouch, so a release reaches the trigger that
    /// received the press.
    /// </summary>
    private UIEventTrigger _trigger3D = null;
    private UIEventTrigger _trigger2D = null;

    public void ShowTutorial(DataForm.Tutorial_Base tutorialBase, DataForm.Tutorial_Event tEvent)
    {                
        _tEvent = tEvent;

        // Both two-hand markers are hidden at the start of every event so none stays from the
        // previous step.
        _gotwohandFirst.SetActive(false);
        _gotwohandSecond.SetActive(false);

        // All backgrounds are turned off first so only the one for this type stays on. The None
        // background is still shown, and the method then stops before moving the hand.
        for (int i = 0; i < _background.Length; i++)
            BLUtils.SetGameObjectActive(_background[i], false);     

        BLUtils.SetGameObjectActive(_background[(int)_tEvent.Type], true);

        if (_tEvent.Type == DataForm.Tutorial_Event.eTutorial_EventType.None) return;

        MoveHandPoint(_tEvent.PosX, _tEvent.PosY);

        // A background without a Tutorial_Interface only shows its visuals and gets no event data.
        var txComponent = _background[(int)_tEvent.Type].GetComponent<Tutorial_Interface>();
        if(null != txComponent)
            txComponent.SetUp(tutorialBase, _tEvent);

        // The skip button is shown only when the tutorial belongs to the Intro battle mode.
        BLUtils.SetGameObjectActive(_goSkip, tutorialBase.Contents_Number_Idx == eBattleModeType.Intro);
    }    
    
    /// <summary>
    /// posX - x값, 
    /// posY - y값
    /// 튜토리얼 앵커 치트를 사용 중이면 손가락 표시를 더미 위치에 맞춘다.
    /// </summary>
    public void MoveHandPoint(float posX, float posY)
    {     
        if (!_goHandPoint) return;

        if (SingletonMono<TutorialManager>.Instance.IsCheatUseTutorialAnchor())
        {            
            // Two-hand events place both markers from dummies; other events place only the single
            // hand pointer.
            if (IsTwoHand())
            {
                SetDummyTwoHand();
            }
            else
            {
                SetDummyPos(posX, posY);
            }
        }
        else
        {
            // Without the cheat, the event's coordinates are used directly as the pointer's local
            // position.
            var pos = new Vector3(posX, posY, 0);

            _goHandPoint.transform.localPosition = pos;
        }
    }

    private bool IsTwoHand()
    {
        return _tEvent.StringIdx == 6
            || _tEvent.Type == DataForm.Tutorial_Event.eTutorial_EventType.MiniSayTwoHand;
    }

    public void SetDummyPos(float posX, float posY)
    {
        if(_tutorialDummys == null)
            _tutorialDummys = FindObjectsOfType<TutorialDummy>();

        // This test reads _tEvent.PosX and PosY, not the posX and posY arguments.
        if (_tEvent.Type == DataForm.Tutorial_Event.eTutorial_EventType.Say
                                && _tEvent.PosX == 0
                                && _tEvent.PosY == 0)
        {
            var pos = new Vector3(UNABLE_HAND_POS, UNABLE_HAND_POS, 0);

            _goHandPoint.transform.localPosition = pos;
        }
        else
        {
            // The first dummy whose battleModeType equals Button_Type_Number and whose dummyIdx
            // equals Button_Idx takes the pointer as its child at offset zero. If no dummy
            // matches, the pointer stays where it was. The new parent remains, so later local
            // positions are measured from that dummy.
            foreach (var dummy in _tutorialDummys)
            {
                if (_tEvent.Button_Type_Number == dummy.battleModeType &&
                    _tEvent.Button_Idx == dummy.dummyIdx)
                {
                    _goHandPoint.transform.SetParent(dummy.transform);
                    _goHandPoint.transform.localPosition = new Vector3(0, 0, 0);

                    break;
                }
            }
        }
    }

    /// <summary>
    /// Here PosX and PosY act as the battle mode type and dummy index for the first hand; for
    /// example, PosX 3 and PosY 1 pick the dummy with battleModeType 3 and dummyIdx 1. The second
    /// hand uses Button_Type_Number and Button_Idx. Each marker is shown only if a matching dummy
    /// is found.
    /// </summary>
    public void SetDummyTwoHand()
    {
        if (_tutorialDummys == null) _tutorialDummys = FindObjectsOfType<TutorialDummy>();

        foreach (var dummy in _tutorialDummys)
        {
            if (_tEvent.PosX == dummy.battleModeType &&
                _tEvent.PosY == dummy.dummyIdx)
            {
                _gotwohandFirst.SetActive(true);
                _gotwohandFirst.transform.SetParent(dummy.transform);
                _gotwohandFirst.transform.localPosition = new Vector3(0, 0, 0);

                break;
            }
        }

        foreach (var dummy in _tutorialDummys)
        {
            if (_tEvent.Button_Type_Number == dummy.battleModeType &&
                _tEvent.Button_Idx == dummy.dummyIdx)
            {
                _gotwohandSecond.SetActive(true);
                _gotwohandSecond.transform.SetParent(dummy.transform);
                _gotwohandSecond.transform.localPosition = new Vector3(0, 0, 0);

                break;
            }
        }                
    }

    public void SetVisibleHandPoint(bool visible)
    {
        if (!_goHandPoint)
            return;

        _goHandPoint.SetActive(visible);

        // Only showing the pointer changes the colliders: the one whose index equals Box_Shape_Idx
        // turns on and all others turn off. Hiding leaves them as they were.
        if (visible)
        {
            for (var i = 0; i < _goCollider.Length; i++)
            {
                _goCollider[i].SetActive(i == (int)SingletonMono<TutorialManager>.Instance._CurtEvent.Box_Shape_Idx);
            }
        }
    }

    public void SetVisibleCollAll(bool visible)
    {
        if (!_goCollAll)
            return;

        _goCollAll.SetActive(visible);
    }

    public void SetVisibleFade(bool visible)
    {
        _goFade.gameObject.SetActive(visible);
        // The alpha depends on the stored event, so ShowTutorial must have run first.
        if (visible)
            SetAlphaFade(_tEvent.Type);
    }

    public void SetAlphaFade(DataForm.Tutorial_Event.eTutorial_EventType events)
    {
        // Finger events keep the fade object active but fully transparent; every other type dims
        // the screen to 0.6 alpha.
        if (events == DataForm.Tutorial_Event.eTutorial_EventType.Finger)
            _goFade.alpha = 0.0f;
        else
            _goFade.alpha = 0.6f;
    }

    public void SetVisibleDashObject(bool isShow)
    {
        _goDashObject.SetActive(isShow);
    }

    public void OnClickOutSide()
    {
        // A click outside the target shows a warning only during multi-events; otherwise it is
        // ignored.
        if (_tEvent.IsMultiEvent())
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Tutorial_NonClick_Area"));
        }
    }

    private Ray GetCurRay()
    {
        // The ray is cast from the battle UI camera through the most recent touch.
        UIBattleInfo uiBattleInfo = BattleManager.GetUIBattleInfo();
        Camera curCam = uiBattleInfo.UICamera;

        Ray ray = curCam.ScreenPointToRay(GetLastTouch().position);
        ray.origin.Set(ray.origin.x, ray.origin.y, -10000);
        ray.direction.Set(ray.direction.x, ray.direction.y, 10000);
        
        return ray;
    }

    /// <summary>
    /// Returns the active touch with the highest fingerId. For fingerIds 0, 2 and 1 it returns the
    /// touch with id 2. With no touches it returns a default Touch.
    /// </summary>
    private Touch GetLastTouch()
    {
        Touch recentTouch = new Touch();
        int recentIndex = 0;
        foreach (Touch touch in Input.touches)
        {
            if (touch.fingerId >= recentIndex)
            {
                recentIndex = touch.fingerId;
                recentTouch = touch;
            }
        }

        return recentTouch;
    }

    /// <summary>
    /// Hits without a UIButton are skipped, and the loop stops at the first remaining hit that also
    /// has a UIEventTrigger. It returns null if no hit has both.
    /// </summary>
    private UIEventTrigger GetRayHitTrigger3D(Ray ray)
    {
        UIEventTrigger returnValue = null;
        RaycastHit[] AllIndexArray = Physics.RaycastAll(ray);
        if (AllIndexArray != null)
        {
            for (int i = 0; i < AllIndexArray.Length; ++i)
            {
                GameObject clickedObject = AllIndexArray[i].collider.gameObject;

                if (null == clickedObject.GetComponent<UIButton>())
                    continue;

                returnValue = clickedObject.GetComponent<UIEventTrigger>();
                if (returnValue)
                {
                    break;
                }
            }
        }

        return returnValue;
    }

    private UIEventTrigger GetRayHitTrigger2D(Ray ray)
    {
        UIEventTrigger returnValue = null;
        // The 3D ray's origin and direction are reused as the 2D ray; the filtering matches
        // GetRayHitTrigger2D's 3D counterpart.
        RaycastHit2D[] AllIndexArray = Physics2D.RaycastAll(ray.origin, ray.direction);
        if (AllIndexArray != null)
        {
            for (int i = 0; i < AllIndexArray.Length; ++i)
            {
                GameObject clickedObject = AllIndexArray[i].collider.gameObject;

                // Every 2D hit's name is written to the log, including hits that are skipped.
                Debug.Log(clickedObject.name);

                if (null == clickedObject.GetComponent<UIButton>())
                {
                    continue;
                }

                returnValue = clickedObject.GetComponent<UIEventTrigger>();
                if (returnValue)
                {
                    break;
                }
            }
        }
        return returnValue;
    }

    /// <summary>
    /// Ends a two-hand step: both markers are hidden, the tutorial dialog's fade and full-screen
    /// collider are turned off, and TutorialManager.IsClickNextStep is set.
    /// </summary>
    private void SetTwoHands()
    {
        _gotwohandFirst.SetActive(false);
        _gotwohandSecond.SetActive(false);
        SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleFade(false);
        SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleCollAll(false);
        SingletonMono<TutorialManager>.Instance.IsClickNextStep = true;
    }

    /// <summary>
    /// The first hand presses whatever 2D trigger lies under the touch, and the second hand presses
    /// a 3D trigger. Only a successful second-hand press can end the step, and only when the event
    /// is not a multi-event.
    /// </summary>
    public void OnClickTwoHand(GameObject obj)
    {
        if (GetTwoHandType(obj) == TwoHandType.First)
        {
            var target = GetRayHitTrigger2D(GetCurRay());
            if (target)
            {
                UIEventTrigger.current = null;
                target.SendMessage("OnPress", true);
                _trigger2D = target;
            }
        }
        else if (GetTwoHandType(obj) == TwoHandType.Second)
        {
            var target = GetRayHitTrigger3D(GetCurRay());
            if (target)
            {
                UIEventTrigger.current = null;
                target.SendMessage("OnPress", true);
                _trigger3D = target;

                if (!_tEvent.IsMultiEvent())
                    SetTwoHands();
            }
        }
    }

    /// <summary>
    /// The release is sent to the trigger stored by the same hand's press; nothing is sent when
    /// that hand has none.
    /// </summary>
    public void OnReleaseTouch(GameObject touchObj)
    {
        UIEventTrigger target = GetReleaseEvnet(touchObj);

        if (target)
        {
            UIEventTrigger.current = null;
            target.SendMessage("OnPress", false);
        }
    }

    private UIEventTrigger GetReleaseEvnet(GameObject touchObj)
    {
        if (null == touchObj)
            return null;

        if (GetTwoHandType(touchObj) == TwoHandType.First)
            return _trigger2D;
        else if (GetTwoHandType(touchObj) == TwoHandType.Second)
            return _trigger3D;

        return null;
    }

    /// <summary>
    /// "First" is checked before "Second", so a name containing both counts as First.
    /// </summary>
    private TwoHandType GetTwoHandType(GameObject obj)
    {
        if (null == obj) return TwoHandType.None;

        if (obj.name.Contains("First"))
            return TwoHandType.First;
        else if (obj.name.Contains("Second"))
            return TwoHandType.Second;

        return TwoHandType.None;
    }

    /// <summary>
    /// The skip button is hidden before the battle manager is told to clear the intro stage.
    /// </summary>
    public void OnClickSkip()
    {        
        HideSkip();
        SingletonScene<BattleManager>.Instance.StageClearIntro();
    }

    public void HideSkip()
    {        
        BLUtils.SetGameObjectActive(_goSkip, false);
    }
}
