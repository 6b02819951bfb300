/*
 * Runs the gacha summon result popup as a state machine driven by animation events. Create
 * registers the callbacks of both AnimationEventGacha components and plays a ready animation. Each
 * event string that comes back into OnAnimaionEvent triggers the next step: filling the reward
 * cards, opening them, playing hero-tier sequences and finally allowing exit. Four private flags
 * decide what the single confirm/all-open button does when pressed. Summon data, prices and drop
 * items are read from the shared QueryData._Gacha. Retry sends a new GachaReward request and
 * restarts from SetReady when the reply arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DataForm;

public class UIPopSummon : UIBaseModel
{
    //애니메이션 컨틀롤 타입
    public enum eAniControllType : int
    {
        /// <summary>
        /// main plays on _mainAnimator, and result plays on _resultAnimator.
        /// </summary>
        main,
        result,
    }

    //애니메이션 케이스
    public enum eAniState : int
    {
        /// <summary>
        /// PlayAnimation passes these names through ToString as animator state names, so renaming a
        /// member changes which state is played.
        /// </summary>
        UI_Gacha_Ready = 0,     //싱글
        UI_Gacha_Ready_10,      //복수
        UI_Gacha_Ready_10_Back, //뽑기시작 버튼 클릭 백 애님.
        //---메인 Summon 애님--//
        Skip,
        UI_Gacha_HeroR,
        UI_Gacha_HeroR_Result,
        UI_Gacha_HeroSR,
        UI_Gacha_HeroSR_Result,
        UI_Gacha_HeroSSR,
        UI_Gacha_HeroSSR_Result,
        //---결과 애님--//
        UI_Gacha_Item_Multi01,
        UI_Gacha_Single01,
        UI_Gacha_Multi01,
        UIGachaHeroCardDirecting,
        SetGachaReadyButtons,
        Max
    };

    /// <summary>
    /// Delay added between cards opened by AutoOpenAllCard. With 0.2, three cards get delays of 0,
    /// 0.2 and 0.4.
    /// </summary>
    public float            _autoOpenSeqTime = 0.2f;
    public Animator         _mainAnimator;
    public Animator         _resultAnimator;
    /// <summary>
    /// Indexed in step with QueryData._Gacha._GachaDropItem, so it needs at least as many entries
    /// as there are drops.
    /// </summary>
    public List<UIGachaModelItem>     _rewardItemList;
    public AnimationEventGacha _mainAnimatorEventCallback;
    public AnimationEventGacha _resultAnimatorEventCallback;

    /// <summary>
    /// Every label in the list gets the same text, either the confirm text or the all-open text.
    /// </summary>
    public List<UILabel>    _comfirmOrAllOpenBtnName;
    public GameObject       _priceTypeGold;
    public GameObject       _priceTypeGem;
    public GameObject       _priceTypeTicketNormal;
    public GameObject       _priceTypeTicketRare;
    public UILabel          _priceLabels;
    
    public UIGachaResultModel _resultItemModel;
    public GachaHeroCardOpenModel _heroCardOpenModel;
    public GachaHeroCardResultModel _heroCardReultModel;

    public UIButtonToogle   _comfirmOrAllToogle;
    /// <summary>
    /// All of these are deactivated at every SetReady, including a retry.
    /// </summary>
    public List<GameObject> _resetDisableObjectList;
    /// <summary>
    /// Shown while cards auto-open and hidden by several finish events. A missing reference is
    /// tolerated.
    /// </summary>
    public GameObject       _allColl;

    public System.Action    onExit;

    /// <summary>
    /// When true, a normal button press exits. The multi-card finish event and the cost-ready event
    /// set it, and GachaExit clears it.
    /// </summary>
    private bool            _canGachaExit = false;
    /// <summary>
    /// Set by the ready-finish events and consumed once by ItemOpen, so a second press cannot open
    /// the cards twice.
    /// </summary>
    private bool            _canItemOpen = false;
    /// <summary>
    /// Set after a hero result sequence, so the next button press returns from the hero card view
    /// instead of exiting or opening.
    /// </summary>
    private bool            _isClickHeroCardRResultComfirmBtn = false;

    /// <summary>
    /// Records that the normal button press happened. After a hero card is closed, the toggle is
    /// set up with the inverse of this flag.
    /// </summary>
    private bool            _onClickAllOpen = false;

    public override void Create()
    {
        base.Create();
        
        // BackKey has an empty body, so the Android back key does nothing while this popup is
        // registered.
        SingletonMono<BLAudioPlayer>.Instance.StopBgm(true);
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(BackKey);
        // Callbacks must be assigned before the ready animation starts, or its events would not
        // reach OnAnimaionEvent.
        SetAnimationCallback();
        SetReady();
    }

    //뽑기 준비
    void SetReady()
    {
        // Every flag is reset so that a retry starts from the same state as the first summon.
        _onClickAllOpen = false;
        _canGachaExit = false;
        _canItemOpen = false;
        _isClickHeroCardRResultComfirmBtn = false;
        QueryData._Gacha._NextAutoOpen = false;
        
        _comfirmOrAllToogle.Setup(true, null);
        _resetDisableObjectList.ForEach(
            (o) =>
            {
                o.SetActive(false);
            }
        );

        if (QueryData._Gacha._GachaStyle == eGachaStyle.Multi)
        {
            // Only the ready animation starts here. Items, buttons and prices are set later, when
            // the "OnReady" event arrives.
            PlayAnimation(eAniControllType.main, eAniState.UI_Gacha_Ready_10);
        }
        else
        {
            PlayAnimation(eAniControllType.main, eAniState.UI_Gacha_Ready);
        }
    }

    //Ticket일경우 카운트가 달라지기 때문에.....
    void UpdateCostInfo()
    {
        // Need and have counts are refreshed before each use, because ticket summons count
        // differently.
        QueryData._Gacha._NeedPrice = QueryData._Gacha.UseNeedPriceCount();
        QueryData._Gacha._HavePrice = QueryData._Gacha.UseHavePriceCount();
    }

    //비용쪽 정보 갱신.
    void SetReadyButton()
    {
        UpdateCostInfo();
        QueryData._Gacha.SetPriceType(QueryData._Gacha._SummonType);
        if (QueryData._Gacha._GachaStyle == eGachaStyle.Single)
        {
            SetComfirmAllOpenButtonComfirmType();
        }
        else
        {
            SetComfirmAllOpenButtonAllOpenType();
        }
        // The price label shows the need count with thousands separators, for example 1500 as
        // "1,500".
        BLUtils.SetLabelText(_priceLabels, BLUtils.SetCommaString(QueryData._Gacha._NeedPrice));
        SetUsePriceType();
    }

    void SetComfirmAllOpenButtonComfirmType()
    {
        _comfirmOrAllOpenBtnName.ForEach(o => { o.text = DataString.GetUIString("common_pop_button_ok_button"); });
    }

    void SetComfirmAllOpenButtonAllOpenType()
    {
        _comfirmOrAllOpenBtnName.ForEach(o => { o.text = DataString.GetUIString("ui_all_open_string"); });
    }
    //가격타입에 따른 designer object
    void SetUsePriceType()
    {
        // All four cost icons are hidden first. Summon types not listed in the switch, such as
        // HeroBox, end with none shown.
        BLUtils.SetGameObjectActive(_priceTypeGold, false);
        BLUtils.SetGameObjectActive(_priceTypeGem, false);
        BLUtils.SetGameObjectActive(_priceTypeTicketNormal, false);
        BLUtils.SetGameObjectActive(_priceTypeTicketRare, false);
        
        switch (QueryData._Gacha._SummonType)
        {
            case eGachaType.Normal:
                BLUtils.SetGameObjectActive(_priceTypeGold, !QueryData._Gacha.IsGachaTicket());
                BLUtils.SetGameObjectActive(_priceTypeTicketNormal, QueryData._Gacha.IsGachaTicket());
                break;
            case eGachaType.Rare:
                BLUtils.SetGameObjectActive(_priceTypeGem, !QueryData._Gacha.IsGachaTicket());
                BLUtils.SetGameObjectActive(_priceTypeTicketRare, QueryData._Gacha.IsGachaTicket());
                break;
            // Event and SimpleMission summons always show the gem icon, whatever the ticket state.
            case eGachaType.Event:
            case eGachaType.SimpleMission:
                BLUtils.SetGameObjectActive(_priceTypeGem, true);
                break;
        }
    }

    //결과 아이템 UI 셋팅
    void SetReadyUIItem()
    {
        UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.GachaSummon, false);
        
        for (int indexForItem = 0; indexForItem < QueryData._Gacha._GachaDropItem.Count; indexForItem++)
        {
            // Each card gets its drop item, the hero-gain callback and the click callback.
            _rewardItemList[indexForItem].SetReady(QueryData._Gacha._GachaDropItem[indexForItem], OnAnimationHeroCardGainFinsh, OnClickItem);
        }
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.UI_EFF_Summon_Result_Item);
    }

    //관련 애님 이벤트 셋팅
    void SetAnimationCallback()
    {
        _mainAnimatorEventCallback._OnEventCommand = OnAnimaionEvent;
        _resultAnimatorEventCallback._OnEventCommand = OnAnimaionEvent;
    }

    void OnAnimationHeroCardGainFinsh(UIGachaModelItem itemModel)
    {
        // When the item completes a hero soul, the hero card sequence plays. Otherwise, only multi
        // summons go on to the all-open check.
        if (itemModel.IsCompleteInvenHeroSoul())
        {
            ItemEtcMaterial item = itemModel._Item as ItemEtcMaterial;
            Model.Hero_StarGrade_Base starData = GameData.GetStarInfoTable().GetData(item.Star_Idx);
            _heroCardOpenModel.Setup(itemModel._DropItem);
            _heroCardReultModel.Setup(itemModel._DropItem);
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.UI_EFF_Summon_Result_Hero);

            PlayAnimation(eAniControllType.result, eAniState.UIGachaHeroCardDirecting);
            // Tier 1, 2 and 3 pick the R, SR and SSR main animations. Only tiers 2 and 3 send the
            // chat notice. Any other tier plays no main animation.
            if (starData.Tier_Idx == 1)
            {
                PlayAnimation(eAniControllType.main, eAniState.UI_Gacha_HeroR);
            }
            else if (starData.Tier_Idx == 2)
            {
                PlayAnimation(eAniControllType.main, eAniState.UI_Gacha_HeroSR);
                SendChatingHeroGainNoticeMsg(starData.Tier_Idx, item._item_Idx);
            }
            else if (starData.Tier_Idx == 3)
            {
                PlayAnimation(eAniControllType.main, eAniState.UI_Gacha_HeroSSR);
                SendChatingHeroGainNoticeMsg(starData.Tier_Idx, item._item_Idx);
            }
            // The card is marked opened here, so IsAllOpen counts it before the hero sequence
            // ends.
            itemModel._IsOpened = true;
            itemModel.ActiveToolTip();
            SingletonScene<ToolTipManager>.Instance.HideToolTip();
        }
        else if (QueryData._Gacha._GachaStyle == eGachaStyle.Multi)
        {
            SetAllOpen(itemModel);
        }
    }

    void SendChatingHeroGainNoticeMsg(int tier, int itemIdx)
    {
        UIManager._Instance.SendHeroNotice(eChatStartType.Get_Tier_Grade, tier, (int)BLUtils.GetCompleteHeroName(itemIdx), QueryData._HeroInfo._MemberInfo.vip_level);
    }

    void OnClickItem(UIGachaModelItem clickObject)
    {
        // Clicks on single-summon cards are ignored.
        if (QueryData._Gacha._GachaStyle == eGachaStyle.Multi)
        {
            clickObject.SetupResult();
            SetAllOpen(clickObject);
        }
    }

    void SetAllOpen(UIGachaModelItem itemModel)
    {
        // Once exit is allowed, the closing animation has already run, so it is not started again.
        if (_canGachaExit) return;
        
        if (IsAllOpen())
        {
            // When the last card is a hero, the closing animation is left out here. The hero
            // result path runs the all-open check later, when the confirm button is pressed.
            if (!itemModel.IsCompleteInvenHeroSoul())
            {
                PlayAnimation(eAniControllType.result, eAniState.UI_Gacha_Multi01);
            }
        }
    }

    private bool IsAllOpen()
    {
        // True when the number of opened cards equals the drop count. For example, 10 drops and 10
        // opened cards give true.
        return _rewardItemList.Count((o) => { return o._IsOpened; }) == QueryData._Gacha._GachaDropItem.Count;
    }

    void PlayAnimation(eAniControllType type, eAniState ani)
    {
        if (type == eAniControllType.main)
             AnimatorWrapper.Play(_mainAnimator, ani.ToString());
        else
            AnimatorWrapper.Play(_resultAnimator, ani.ToString());
    }

    public void OnAnimaionEvent(string eventCommand)
    {
        // Event names come from the animation clips and must match these strings exactly. Unknown
        // names are ignored.
        switch (eventCommand)
        {
            case "OnReady":
                // The cards and price button are filled only after the ready animation signals, so
                // they match the current QueryData state.
                SetVisibleCollAll(false);
                SetReadyUIItem();
                SetReadyButton();
                break;
            case "UI_Gacha_Ready_10_Finsh":
            case "UI_Gacha_Ready_Finsh":
                // Opening is allowed only after the ready animation has finished.
                _canItemOpen = true;
                PlayAnimation(eAniControllType.result, eAniState.UI_Gacha_Single01);
                break;
            case "UI_Gacha_HeroR_Finsh":
                // Each tier's directing is followed by its matching result animation.
                _comfirmOrAllToogle.Setup(true, null);
                PlayAnimation(eAniControllType.main, eAniState.UI_Gacha_HeroR_Result);
                break;
            case "UI_Gacha_HeroSR_Finsh":
                _comfirmOrAllToogle.Setup(true, null);
                PlayAnimation(eAniControllType.main, eAniState.UI_Gacha_HeroSR_Result);
                break;
            case "UI_Gacha_HeroSSR_Finsh":
                _comfirmOrAllToogle.Setup(true, null);
                PlayAnimation(eAniControllType.main, eAniState.UI_Gacha_HeroSSR_Result);
                break;
            case "UI_Gacha_HeroR_Result_Finsh":
            case "UI_Gacha_HeroSR_Result_Finsh":
            case "UI_Gacha_HeroSSR_Result_Finsh":
                // Single HeroBox summons make the next press exit through the hero confirm branch.
                // Other single summons play the closing animation. Multi summons keep exit
                // disabled and wait for the confirm press to return to the remaining cards.
                if (QueryData._Gacha._GachaStyle == eGachaStyle.Single)   
                {
                    _canGachaExit = true;
                    if(QueryData._Gacha._SummonType == eGachaType.HeroBox)
                    {
                        _isClickHeroCardRResultComfirmBtn = true;
                        SetComfirmAllOpenButtonComfirmType();
                        PlayAnimation(eAniControllType.result, eAniState.UI_Gacha_Single01);
                    }
                    else
                    {
                        PlayAnimation(eAniControllType.result, eAniState.UI_Gacha_Multi01);
                    }
                }
                else 
                {
                    _canGachaExit = false;
                    _isClickHeroCardRResultComfirmBtn = true;
                    SetComfirmAllOpenButtonComfirmType();
                    PlayAnimation(eAniControllType.result, eAniState.UI_Gacha_Single01);
                }
                break;
            case "SetButtonComfirmType":
                SetComfirmAllOpenButtonComfirmType();
                break;
            case "ActiveComfirmOrAllButton":
                // Costs are refreshed here, and exit is enabled as soon as the button becomes
                // active.
                UpdateCostInfo();
                SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.UI_EFF_Summon_Result_Item);
                UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.NonBackButton, false);
                _canGachaExit = true;
                _comfirmOrAllToogle.Setup(true, null);
                break;
            case "AniEvtAutoOpenRun":
                // Auto-opening continues only while _NextAutoOpen is set. SetReady clears it.
                if (QueryData._Gacha._NextAutoOpen)
                {
                    AutoOpenAllCard();
                }
                break;
            case "UI_Gacha_Single01_Finsh":
            case "UI_Gacha_Item_Multi01_Finsh":
                SetVisibleCollAll(false);
                break;
            case "UI_Gacha_Multi01_Finsh":
                SetVisibleCollAll(false);
                _canGachaExit = true;
                // Exit is allowed and every drop's card tooltip is activated.
                for (int indexForItem = 0; indexForItem < QueryData._Gacha._GachaDropItem.Count; indexForItem++)
                {
                    _rewardItemList[indexForItem].ActiveToolTip();
                }
                break;
        }
    }

    public void PlaySound(int soundID)
    {
        // The integer from the caller is cast directly to eSoundID.
        SingletonMono<BLAudioPlayer>.Instance.PlaySound((eSoundID) soundID);
    }

    public void OnClickRetry()
    {
        // HaveCost opens the need-price popup itself when funds are short, so nothing else happens
        // here.
        if (HaveCost())
        {
            BLUtils.CreateDialoguePopQuestion
                (
                UIPopup.ePopLayer.Layer_2,
                QueryData._Gacha.GetSummonPopupInfo(),
                DataString.GetUIString("Dialogue_Yes"),
                DataString.GetUIString("Dialogue_No"),
                (onYes) =>
                {
                    if (onYes == false) return;
                    
                    // The bool free flag is sent as 1 or 0. The reset to ready, SetReady and the
                    // quest check all wait for the server's reply.
                    Network.ServerControl._RealServer.GachaReward(QueryData._Gacha._SummonIndex,
                                                           QueryData._Gacha.SendTicketCount(),
                                                           System.Convert.ToInt32(QueryData._Gacha.IsGachaFree()),
                                                           (string result) =>
                                                           {
                                                               PlayAnimation(eAniControllType.result, eAniState.SetGachaReadyButtons);
                                                               SetReady();
                                                               QuestProcessMgr.Check_Gacha_Complete(QueryData._Gacha._SummonType, QueryData._Gacha._SummonCount);
                                                           });
                    // The top menu changes right after the request is sent, without waiting for
                    // the reply.
                    UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.GachaSummon, false);
                }
                );
        }
    }

    void BackKey()
    {
    }

    public void OnClickComfirmOrAllOpen()
    {
        // After a hero result, the press closes the hero view. HeroBox exits, and other summons
        // return to the card grid.
        if (true == _isClickHeroCardRResultComfirmBtn)
        {
            _isClickHeroCardRResultComfirmBtn = false;
            if (QueryData._Gacha._SummonType == eGachaType.HeroBox)
            {
                GachaExit();
            }
            else
            {
                // Each opened card is refreshed to its opened look before the main animator plays
                // the back animation.
                _rewardItemList.ForEach(o =>
                {
                    if (o._IsOpened)
                    {
                        o.ActiveItemTypeForAniEvt();
                        o.SetOpened();
                    }
                });
                PlayAnimation(eAniControllType.main, eAniState.UI_Gacha_Ready_10_Back);
                // If every card is now open, the closing multi animation plays. Otherwise, the
                // button switches back to all-open and exit stays disabled.
                if (IsAllOpen())
                {
                    SetComfirmAllOpenButtonComfirmType();
                    PlayAnimation(eAniControllType.result, eAniState.UI_Gacha_Multi01);
                }
                else
                {
                    _comfirmOrAllToogle.Setup(!_onClickAllOpen, null);
                    _canGachaExit = false;
                    SetComfirmAllOpenButtonAllOpenType();
                    PlayAnimation(eAniControllType.result, eAniState.UI_Gacha_Single01);
                }
            }
        }
        else
        {
            // A normal press disables the toggle, then exits if exit is allowed, or else opens the
            // cards if that is allowed. When neither flag is set, the press has no further effect.
            _onClickAllOpen = true;
            _comfirmOrAllToogle.Setup(false, null);
            if (_canGachaExit)
            {
                GachaExit();
            }
            else if (_canItemOpen)
            {
                ItemOpen();
            }
        }
    }

    void ItemOpen()
    {
        if (!_canItemOpen) return;
        
        _canItemOpen = false;
        if (QueryData._Gacha._GachaStyle == eGachaStyle.Single)
        {
            // A single summon always uses card 0 and drop 0.
            int indexForItem = 0;
            _rewardItemList[indexForItem].SetupResult();
            _resultItemModel.SetResutItem(QueryData._Gacha._GachaDropItem[indexForItem]);
            SetSingleOpen(QueryData._Gacha._GachaDropItem[indexForItem]);
        }
        else
        {
            _comfirmOrAllToogle.Setup(false, null);
            AutoOpenAllCard();
        }
    }

    void AutoOpenAllCard()
    {
        // Only unopened cards are scheduled. The first card whose SetAutoOpen returns false stops
        // the loop, and the cards after it stay closed. The second argument is true only for Rare
        // summons.
        float seqTime = 0.0f;
        for (int indexForItem = 0; indexForItem < _rewardItemList.Count; indexForItem++)
        {
            UIGachaModelItem item = _rewardItemList[indexForItem];
            if (item._IsOpened == false)
            {
                if (item.SetAutoOpen(seqTime, QueryData._Gacha._SummonType == eGachaType.Rare))
                {
                    seqTime += _autoOpenSeqTime;
                }
                else
                {
                    break;
                }
            }
        }
        SetVisibleCollAll(true);
    }

    void SetSingleOpen(PacketModel.GachaDropItem openItem)
    {
        ItemHeader itemHeader = ItemHeader.GetItemHeader(openItem.item_index);
        // Items that do not complete a hero soul play the item result animation. Hero-soul items
        // play nothing here.
        if (itemHeader.IsCompleteInvenHeroSoul() == false)
        {
            PlayAnimation(eAniControllType.result, eAniState.UI_Gacha_Item_Multi01);
        }
    }

    public void SetVisibleCollAll(bool isVisible)
    {
        if (null == _allColl)
        {
            return;
        }
        BLUtils.SetGameObjectActive(_allColl, isVisible);
    }

    void GachaExit()
    {
        // The back key is removed and the exit flag is cleared after the popup stack is unwound,
        // so a repeated press does not run the exit twice.
        UIPopUpStack.BackOrExitProc();
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(BackKey);
        _canGachaExit = false;
        // Lobby music is chosen by scene: the main lobby sound in the main lobby, and the guild
        // lobby sound anywhere else.
        if (SingletonMono<SceneLoader>.Instance.IsMainLobbyScene())
        {
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_MainLobby);
        }
        else
        {
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_GuildLobby);
        }
        if (onExit != null)
        {
            onExit();
        }
    }

    //충분한 재화 소지여부
    bool HaveCost()
    {
        // Counts are refreshed first, so the comparison uses current ticket or currency totals.
        // When funds are short, GachaExit is passed to the need-price popup as its callback.
        UpdateCostInfo();
        if (QueryData._Gacha._HavePrice < QueryData._Gacha._NeedPrice)
        {
            UIManager._Instance.CreateGachaNeedPrice(GachaExit);
            return false;
        }

        return true;
    }
}
