/*
 * Base behaviour for a popup or screen model: the current battle mode type selects its content
 * title, tutorial check and top menu style. Create grabs the Animator, plays the "in" state,
 * pushes the model onto UIPopUpStack, sets the title and top menu, and registers BtnPopUpBack as
 * the Android back key handler. Show repeats the title and top menu steps when the model is
 * reshown. BtnPopUpBack decides between a per-popup hook, closing back to the previous popup, or
 * returning to a lobby, and unregisters the back key when it closes.
 */
using System;
using UnityEngine;

/// <summary> 모든 ui 모델의 root </summary>
public class UIBaseModel : UIButtonController
{
    // =====================================================
    // 현재값은 모델 이 타입을 처음준비
    public eBattleModeType _currentModeType;
    /// <summary>
    /// Virtual so a subclass can report a different mode; IsBattleModeType, SetContentTitle and
    /// SetTopMenuStyle all read the mode through this call, so an override changes all of them.
    /// </summary>
    public virtual eBattleModeType GetBattleModeType() { return _currentModeType; }
    public void SetBattleModeType(eBattleModeType battleModeType) { _currentModeType = battleModeType; }
    public bool IsBattleModeType( eBattleModeType battleModeType) { return GetBattleModeType() == battleModeType; }
    // =====================================================
    
    public Animator _animator = null; // in, out 애니메이션 실행
    private const string _inState = "in";
    private const string _outState = "out";

    /// <summary>
    /// Call order matters: the animator must be resolved before the in animation plays, and the
    /// model is pushed on the popup stack before BtnPopUpBack is registered, because the back
    /// handler reads the stack.
    /// </summary>
    public virtual void Create()
    {
        // 모델 생성
        if (_animator == null)
        {
            _animator = gameObject.GetComponent<Animator>();
        }

        // In Animation
        AniPlayAppear();

        // 스택 관리
        UIPopUpStack.AddPopup(this);

        // contentTitle 
        SetContentTitle();

        // topMenuShopTipStyle
        SetTopMenuStyle();

        // button
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(BtnPopUpBack);
    }

    // 모델 소멸
    public virtual void Destroy()
    {
        // Only destroys the GameObject; it does not remove the popup stack entry or the back key
        // registered in Create.
        GameObject.Destroy(gameObject);
    }

    // 들어갈 떄만 적용 처리
    protected virtual void SetTopMenuStyle()
    {
       
        eBattleModeType curBattleModeType = GetBattleModeType();
       
        // Non leaves the top menu exactly as it was, while any mode without its own case falls to
        // default and gets PopupMenu, the same style as Hero_List_Info and Hero_Dungeon.
        switch (curBattleModeType)
        {
            case eBattleModeType.Non:
                break;
            // 없음
            case eBattleModeType.Rune_Shop:
            case eBattleModeType.Rune_Shop_Sell:
            case eBattleModeType.Hero_Choice:
            case eBattleModeType.Survival_Main:
            case eBattleModeType.Warrior_Hall_FreeMatch_Main:
            case eBattleModeType.Warrior_Hall_FreeMatch_AttDef:
            case eBattleModeType.Warrior_Hall_FreeMatch_Domin:

                UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.NonResources);
                break;
                
            // 보석
            case eBattleModeType.Gacha_Summon:

                UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.GachaSummon);
                break;
            // 보석,골드
            case eBattleModeType.Gacha_Main:
            case eBattleModeType.Gacha_Event:

                UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.GachaShop);
                break;

            case eBattleModeType.Shop: 

                UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.Shop);
                break;

            case eBattleModeType.Rune_Main:

                UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.BackWithContentInfoOnlyStyle);
                break;

            // 보석, 명성치
            case eBattleModeType.Vip_Info:  

                UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.VipInfo);
                break;
               

            // 팝업 
            case eBattleModeType.Hero_List_Info:
            case eBattleModeType.Hero_Dungeon:

                UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.PopupMenu);
                break;    
            
            // 영웅 전당 ( 서버 호출시)
            case eBattleModeType.Warrior_Hall_Main:
            case eBattleModeType.Warrior_Hall_League_Main:
            case eBattleModeType.Warrior_Hall_League_AttDef:
            case eBattleModeType.Warrior_Hall_League_Domin:

                // The hall modes show the member's hr_point as Pvp_Point; the arena modes below
                // show ar_point as Arena_Point with the plain ContentsPoint style.
                UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.ContentsPointWtihDisableMoveContet);
                UIManager._Instance._TopMenu.SetContentPoint(eItem_Type_Idx.Pvp_Point,
                          QueryData._HeroInfo._MemberInfo.hr_point);
                break;

            // Point Style
            case eBattleModeType.Arena_Main:
            case eBattleModeType.Arena_Expert:
            case eBattleModeType.Arena_DeathMatch:
            case eBattleModeType.Arena_TagMatch:

                UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.ContentsPoint);
                UIManager._Instance._TopMenu.SetContentPoint(eItem_Type_Idx.Arena_Point,
                   QueryData._HeroInfo._MemberInfo.ar_point);
                break;

            case eBattleModeType.Event_Page:

                UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.NonHelpInfo);
                break;

            case eBattleModeType.Guild_Create:
                
                UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.GuildPopupMenu);
                break;
            default:

                UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.PopupMenu);
                break;
        }
    }

    // 현재 활성화 상태
    public bool IsActive()
    {
        return gameObject.activeInHierarchy;
    }

    // 전 ui창을 갔다가 다시 출력할때 리프레시 되도록 유도함
    public virtual void RefreshUI() { }

    // 공통으로 업데이트 되어야하는 골드나 잼 출력에 적용됨 (예외 -> 접속및 종료시)
    public virtual void UpdateGoldToRefreshUI() { }

    // 활성화
    public virtual void Show()
    {
        // The title is set before the object is activated and the top menu style after it, the
        // same two steps Create runs on first open.
        SetContentTitle();

        if (!gameObject.activeInHierarchy)
            gameObject.SetActive(true);

        SetTopMenuStyle();
    }

    // 비활성화
    public virtual void Hide()
    {
        if (gameObject.activeInHierarchy)
            gameObject.SetActive(false);
    }

    // 시작할때 리프레시 되도록 유도함
    protected void SetContentTitle()
    {
        // For Non the title, bonus event and tutorial are skipped, but the screen-moving flag is
        // still cleared and any tooltip hidden below.
        if (!IsBattleModeType(eBattleModeType.Non))
        {
            eBattleModeType curBattleModeType = GetBattleModeType();
            SetContentTitle(curBattleModeType);

            // Stage_Info still gets a title but never triggers a tutorial check.
            if (!IsBattleModeType(eBattleModeType.Stage_Info))
            {
                SingletonMono<TutorialManager>.Instance.CheckAndPlay_Tutorial(curBattleModeType);
            }
        }

        SingletonMono<TutorialManager>.Instance.IsScreenMoving = false;
        SingletonScene<ToolTipManager>.Instance.HideToolTip();
    }

    // 출력할때 리프레시 되도록 유도함
    public void SetContentTitle(eBattleModeType battleModeType)
    {
        UIManager._Instance._TopMenu.SetContentTitileName(battleModeType);
        UIManager._Instance._TopMenu.SetBonusEvent(battleModeType);
    }

    // 외부에서 호출되면 exit 실행
    public virtual void Exit()
    {
        // Only starts the "out" animation; its finish callback is empty, so nothing here hides,
        // destroys or pops the model.
        AniPlayDisAppear();
    }

    // 상속자에서 오버라이딩 하여 종료시 처리 가능 함
    public virtual void WorkBeforeExit()
    {
        var curStack = UIPopUpStack.GetCurrent();
        if (curStack != null)
        {
            // Clearing the hook first makes the following BtnPopUpBack skip the hook branch and
            // take the _selfExit branch, so the hook is not run again for this exit.
            curStack._workBeforeExit = null;
        }
        BtnPopUpBack();
    }

    // 출력 애니메이션
    public void AniPlayAppear()
    {
        if (_animator != null)
        {
            AnimatorWrapper.Play(_animator, _inState, 0, 0, 1);
        }
    }

    // 종료 애니메이션 (상위 상속자에서 종료 애니메이션 후 처리 가능함 )
    public void AniPlayDisAppear()
    {
        if (_animator != null)
        {
            // If there is no Animator the exit produces no animation and no callback at all.
            AnimatorWrapper.PlayWithFinshCallback(_animator, _outState, this,
             () =>
             {
             });
        }
    }

    // 팝업 백 버튼
    public void BtnPopUpBack()
    {
        var curStack = UIPopUpStack.GetCurrent();
        var prevStack = UIPopUpStack.GetPrevious();

        if (curStack != null)
        {
             // 상속자 단에서 WorkBeforeExit() 사용하면 뒤로가기 처리에서 해당함수만 출력함 + 
            if (curStack._workBeforeExit != null)
            {
                // When a hook is set it is the only thing done: no stack pop, no lobby move and
                // the back key stays registered.
                curStack._workBeforeExit();
            }
            else if (curStack._selfExit != null)
            {
                // 이전 팝업이 없으면 로비로 이동
                // ReturnButton 예외
                if (prevStack == null)
                {
                    // With a _selfExit but nothing underneath it, backing out goes to the lobby
                    // instead of to a previous popup. If both _selfExit and the hook are null, the
                    // press does nothing.
                    MoveLobby();
                }
                else
                {
                    // 팝업 종료 처리
                    UIPopUpStack.BackOrExitProc();
                }

                // 뒤로 가기 키 제거 
                SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(BtnPopUpBack);
            }
        }
        else    // 내가 메인화면이면은
        { 
            // With no popup on the stack the lobby move is forced (powered), so the guild lobby
            // branch is skipped, and the stack is then processed once more.
            MoveLobby(true);
            UIPopUpStack.BackOrExitProc();
            // 뒤로 가기 키 제거 
            SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(BtnPopUpBack);
            return;
        }
    }

    protected virtual void MoveLobby(bool powered = false)
    {
        // Only a non-forced move with guild_lobby as the target scene goes to the guild lobby;
        // every other case uses the main lobby callback.
        if (SingletonMono<SceneLoader>.Instance.GetTargetScene() == eBLSceneName.guild_lobby && !powered) //타겟씬-로비 추가함!
        {
            UIManager._Instance.SetGuildLobbyMove(true);
            UIPopUpStack.BackOrExitProc(UIManager._Instance._TopMenu.CanNotMoveToGuildLobby);
        }
        else
        {
            UIPopUpStack.BackOrExitProc(UIManager._Instance._TopMenu.CanNotMoveToMainLobby); // 콜백 실행
        }
    }

    // pvp 버튼 일경우에 팝업 뒤로가기 문제로 특정 오브젝트에서 처리 하여 사용 하도록
    // Back btn replace
    public virtual void SetBtnPopUpBackReplace( System.Action backButton  )
    {
        // Stored on the shared top menu, so only one replacement exists at a time and a later call
        // overwrites an earlier one until ClearBtnPopUpBackReplace sets it back to null.
        UIManager._Instance._TopMenu._ReplaceBackButton = backButton;
    }
    // Back btn replace
    public virtual void ClearBtnPopUpBackReplace()
    {
        UIManager._Instance._TopMenu._ReplaceBackButton = null;
    }
}
