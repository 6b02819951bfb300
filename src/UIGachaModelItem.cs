using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// gacha 결과창의 각각의 카드 스크립트
/// 이 스크립트 폴더위치는 UI/Pref/Summoning/UIGachaModelItem
/// </summary>
public class UIGachaModelItem : MonoBehaviour
{
    /// <summary>
    /// Animator state names, passed through ToString(), so each member's spelling must match a
    /// state in the card's Animator controller.
    /// </summary>
    public enum eAniName
    {
        Hero_Idle,
        Item_Idle,
        Hero_Gain01,
        Hero_Gain02,
        Item_Gain,
    }

    public GameObject _toolTipAnchor;
    public Animator _anim;
    public GameObject _itemObj;
   
    /// <summary>
    /// 스킨 보석
    /// </summary>
    public GameObject _jewelGrade;

    /// <summary>
    /// 보석,영웅, 결과 카드 하나는 카드 열어서 결과 나왔을 때 이미 가지고 있는 아이템의 갯수
    /// </summary>
    public UILabel _itemHaveCount;

    public GameObject _heroPiece;
    public GameObject _gearPiece;

    /// <summary>
    /// 보석, 보상, 젬 결과 이미지
    /// </summary>
    public UISprite _reward;

    /// <summary>
    /// 쿠폰이 기간제일 경우 달력 이미지 결과 카드
    /// </summary>
    public UISprite _bgPromotion;

    /// <summary>
    /// 쿠폰이 기간제 일 경우 기간 이미지
    /// </summary>
    public UISprite _promotion;

    //// crest
    public GameObject _crestObj;

    /// <summary>
    /// 문장의 종류를 나타내는 '공' '사''지' 이미지 
    /// </summary>
    public UISprite _crestType;
    
    /// <summary>
    /// 문장의 노란색 배경 모양
    /// </summary>
    public UISprite _crestPattern;

    /// <summary>
    /// 이미 가지고 있는 문장의 갯수
    /// </summary>
    public UILabel _crestHaveCount;

    /// <summary>
    /// 문장의 lv을 나타내는 이미지
    /// </summary>
    public UISprite _crestGrade;

    public UISprite _sprCard;
   
    /// <summary>
    /// 레어 뽑기 타입일 경우
    /// </summary>
    public GameObject _objectTypeRare;
    /// <summary>
    /// 노멀 뽑기 타입일 경우
    /// </summary>
    public GameObject _objectTypeNormal;

    /// <summary>
    /// 뽑기 아이템의 결과를 열수 있는 버튼
    /// </summary>
    public UIButton _button;
    
    /// <summary>
    /// 카드를 열면 등장하는 카드 등급에 따른 이펙트 
    /// </summary>
    public List<GameObject> _cardOpenEffect;

    /// <summary>
    /// 문장 grade에 따른 별 표시 게임 오브젝트들
    /// 0 ~ 5
    /// </summary>
    public List<GameObject> _starCount;

    /// <summary>
    /// 영웅이 획득될 때(영웅카드가 나왔을 때 나오는 닫힌 카드 뒷면 이미지 )
    /// 지도자 타입
    /// 탱 / 딜 / 서폿
    /// </summary>
    public UISprite _sprClassType;
    
    /// <summary>
    /// 속성
    /// 마법, 전사, 궁수 등..
    /// </summary>
    public UISprite _sprElement;

    /// <summary>
    /// 티어
    /// N / R / SR / S / L
    /// 에픽 증표가 오면 등장하는 카드에서 나타나는 지도자의 등급
    /// </summary>
    public UISprite _sprTier;

    /// <summary>
    /// 영웅 카드가 완성될 때 착용 애니메이션이 끝날 때 발생하는 델리게이트
    /// </summary>
    private Action<UIGachaModelItem>             _onFinshHeroGainAnimation;
    
    /// <summary>
    /// 뽑기 카드를 누를 때 발생하는 델리게이트
    /// </summary>
    private Action<UIGachaModelItem>             _onClickItem;

    /// <summary>
    /// GachaEffect/Res 리소스
    /// 카드 슬롯 뒷면에 깔리는 이펙트들
    /// 영웅 카드 착용 완료 카드가 나온다던지 ... 
    /// 아이템 문장 카드가 나온다던지... 
    /// </summary>
    public  GameObject         _offsetcardEffect;
    public  GameObject         _offsetcardGradeEffect;
    public  GameObject         _offsetCompleteHeroEffect;
    private GachaEffectListModel _effectRewardGrade; 
    private GachaEffectListModel _completeHeroEffect; 
    private GameObject         _cardEffect;

    public DataForm.ItemHeader _Item    { get; set; }
    public PacketModel.GachaDropItem _DropItem { get; set; }
    public bool _IsOpened { get; set; }     // 아이템 카드를 누른 후 완전히 Open 된 상황인지 체크.

    /// <summary>
    /// Each effect prefab is created at most once per card. The null checks let SetReady run again
    /// on a reused card without stacking duplicate effect objects under the offsets.
    /// </summary>
    private void LoadRes()
    {
        // GachaEffect/Res 리소스 부착
        if (_cardEffect == null)
            _cardEffect = BLUtils.CreateGameObjectWithParent(_offsetcardEffect, "UI/SummmonShop/UIGacha_Res_card_effect");

        if (_effectRewardGrade == null)
        {
            GameObject gradeEffect = BLUtils.CreateGameObjectWithParent(_offsetcardGradeEffect, "UI/SummmonShop/UIGacha_Res_effect");
            _effectRewardGrade = gradeEffect.GetComponent<GachaEffectListModel>();
        }

        if (_completeHeroEffect == null)
        {
            GameObject effect = BLUtils.CreateGameObjectWithParent(_offsetCompleteHeroEffect, "UI/SummmonShop/UIGacha_Res_completeHeroEffect");
            _completeHeroEffect = effect.GetComponent<GachaEffectListModel>();
        }
    }

    /// <summary>
    /// 결과창 호출되고 처음 실행되는 메소드
    /// </summary>
    /// <param name="dropItem"></param>
    /// <param name="onFinshHeroGainAnimation"></param>
    /// <param name="onClickItem"></param>
	public void SetReady(PacketModel.GachaDropItem dropItem, 
                         Action<UIGachaModelItem>  onFinshHeroGainAnimation, 
                         Action<UIGachaModelItem>  onClickItem)
    {
        // Must run before _effectRewardGrade is touched below. On the first call that field is
        // still null until LoadRes creates it.
        LoadRes();

        _onFinshHeroGainAnimation   = onFinshHeroGainAnimation;
        _onClickItem                = onClickItem;
        // Cleared on every reset, so a reused card goes back to accepting a click to open and
        // ignores tooltip presses until it is revealed again.
        _IsOpened                   = false;
        _effectRewardGrade.SetActive(false);

        // _Item has to be filled before the idle animation and the UI setup, because both branch
        // on the item's type.
        SetBaseData(dropItem);

        PlayAnimationIdle();

        SetUIItemBaseInfo();
    }

    public bool IsCompleteInvenHeroSoul()
    {
        return _Item.IsCompleteInvenHeroSoul();
    }

    /// <summary>
    /// Schedules the reveal after waitTime seconds and disables manual clicks. It returns false
    /// only when checkCompleteHero is set and the item is a completed hero. In that case it also
    /// flags the shared gacha state so the next auto-open continues once the longer hero animation
    /// ends.
    /// </summary>
    public bool SetAutoOpen(float waitTime, bool checkCompleteHero = false)
    {
        _button.isEnabled = false;

        if (checkCompleteHero == false)
        {
            // 기본 Open Event 셋팅.
            Invoke("SetupResult", waitTime);
            return true;
        }

        // 지도자 영웅 완성 연출 Open Event 셋팅.
        Invoke("SetupResult", waitTime);

        bool isComplete = IsCompleteInvenHeroSoul();

        if (isComplete == true)
        {
            QueryData._Gacha._NextAutoOpen = true;
            return false;
        }

        return true;
    }

    public void SetOpened()
    {
        _cardOpenEffect.ForEach(go => go.SetActive(false));
    }

    #region PrivateMethod
    /// <summary>
    /// 카드 뒷면 아이템 prefab에 정보 셋팅
    /// </summary>
    /// <param name="dropItem"></param>
    private void SetBaseData(PacketModel.GachaDropItem dropItem)
    {
        // The header's _HaveCount is overwritten with the dropped count, so the "have count"
        // labels below show dropItem.item_count.
        _Item            = DataForm.ItemHeader.GetItemHeader(dropItem.item_index);
        _Item._HaveCount = dropItem.item_count;
        _DropItem        = dropItem;
    }

	/// <summary>
	/// 결과창 호출시 실행되는 메소드
	/// 일단 한번의 호출시 프리합으로 카드 뒷면 보여줌
	/// 아이템 타입에 다라 
	/// Hero_Idle  ,   Item_Idle
	/// 아이템 인지 지도자 영웅인지 구분
	/// 뒷면 상태에서 문장 or 아이템 이미지를 가진 곳은 비활성화
	/// </summary>
	private void PlayAnimationIdle()
    {
		// 멀티 뽑기 상황일때는 다음에 나오는 카드 못누르게 막음.
		_button.isEnabled = QueryData._Gacha._GachaStyle == eGachaStyle.Multi;

		// Rare and HeroBox summons use the hero card layout. Every other summon type uses the item
		// layout.
		if (IsCardType())
        {
            AnimatorWrapper.Play(_anim, eAniName.Hero_Idle.ToString(), 0, 0f);
        }
        else
        {
            AnimatorWrapper.Play(_anim, eAniName.Item_Idle.ToString(), 0, 0f);
        }
    }

	private void PlayAnimationGain()
    {
        _button.isEnabled = false;

        // Items are marked opened and get the tooltip at once. A hero card that is not complete
        // does the same with the Hero_Gain01 animation.
        if (IsCardType() == false)
        {
            AnimatorWrapper.Play(_anim, eAniName.Item_Gain.ToString(), 0, 0f);
            _IsOpened = true;
            ActiveToolTip();
        }
        else
        {
            // A completed hero is not marked opened and gets no tooltip here. It plays the longer
            // Hero_Gain02 animation and reports its end through AniFinshEvent.
            if (IsCompleteInvenHeroSoul())
            {
                // Throws if no UIPopSummon exists in the scene at that moment.
                FindObjectOfType<UIPopSummon>().SetVisibleCollAll(true);
				AnimatorWrapper.Play(_anim, eAniName.Hero_Gain02.ToString(), 0, 0f);
            }
            else
            {
                ActiveToolTip();
                _IsOpened = true;
				AnimatorWrapper.Play(_anim, eAniName.Hero_Gain01.ToString(), 0, 0f);
            }
        }
    }

    private bool IsCardType()
    {
        return QueryData._Gacha._SummonType == eGachaType.Rare || 
               QueryData._Gacha._SummonType == eGachaType.HeroBox;
    }

    private void SetUIItemBaseInfo()
    {
        // Both faces start hidden so the card back shows. The matching face is switched on only
        // when the card opens, by ActiveItemTypeSelect or by an animation event.
        BLUtils.SetGameObjectActive(_itemObj, false);
        BLUtils.SetGameObjectActive(_crestObj, false); 

        bool isPieceHero = _Item.IsPieceInvenHeroSoul();
        bool isCompleteHero = IsCompleteInvenHeroSoul();
        bool isJewel = _Item.IsJewel();

        BLUtils.SetGameObjectActive(_objectTypeRare, false); 
        BLUtils.SetGameObjectActive(_objectTypeNormal, false); 
        // 문장 타입에 따른 정보 셋팅
        if (_Item.IsCrest())
        {
            // The crest table is keyed by the item index. The returned _table holds the pattern,
            // type and grade resources.
            var grade = GameData.GetTable<DataTable.CrestBase>().GetData(_Item._item_Idx)._table;   // crest_index

            DataForm.ItemHeader.SetItemSpr(_crestPattern, _Item._item_Type_Idx, grade.Crest_Pattern_Resource, false);
            DataForm.ItemHeader.SetItemSpr(_crestType,    _Item._item_Type_Idx, grade.Crest_Type_Resource,    false);

            DataForm.ItemHeader.SetCrestGradeSpr(_crestGrade, grade.Crest_Grade_Idx, false);
            BLUtils.SetLabelText(_crestHaveCount, BLUtils.SetCommaString(_Item._HaveCount));
        }
        else
        {
            DataForm.ItemHeader.SetItemSpr(_reward, _Item._item_Type_Idx, _Item._item_Icon_Name, false);
            DataForm.ItemHeader.SetupPromotionSpr(_promotion, _bgPromotion, _Item._Item_Grade_Idx, false);
            BLUtils.SetLabelText(_itemHaveCount, BLUtils.SetCommaString(_Item._HaveCount));
        }
     
        BLUtils.SetGameObjectActive(_heroPiece, isPieceHero);

        // 지도자 영웅 조각은 item count 표시 없음. 
        // 완성된 지도자 영웅 카드는 수치 체크.
        if (isCompleteHero == true)
        {
            // Runs after the else branch above has written the count, so a completed hero card
            // ends up with an empty count label.
            BLUtils.SetLabelText(_itemHaveCount, string.Empty);
        }
        
        // 완성된 지도자 영웅 카드.
        // 뒷면 펼쳐졌을 때 빛나는 배경 이펙트 표시.
        SetHeroCardBackEffect(isCompleteHero);

        BLUtils.SetGameObjectActive(_jewelGrade, isJewel);
        if (isJewel)
        {
            UILabel jewelLabel = _jewelGrade.GetComponentInChildren<UILabel>();
            // This cast assumes every jewel header is a Jewel_Base_Table. Any other type gives
            // null and the next line throws.
            DataForm.Jewel_Base_Table jewelData = _Item as DataForm.Jewel_Base_Table;
            BLUtils.SetLabelText(jewelLabel, jewelData._table.Jewel_Grade.ToString());
        }

        // 지도자 조각 정보 셋팅
        _sprClassType.gameObject.SetActive(false);
        _sprElement.gameObject.SetActive(false);
        _sprTier.gameObject.SetActive(false);
        _starCount.ForEach(o => o.SetActive(false));
        if (isCompleteHero || isPieceHero)
        {
            // Hero pieces and completed heroes are expected to be ItemEtcMaterial headers. Their
            // item index maps to the hero whose stats fill the icons.
            DataForm.ItemEtcMaterial data = _Item as DataForm.ItemEtcMaterial;
            eUnitName heroName = BLUtils.GetCompleteHeroName(data._item_Idx);
            DataForm.BaseStats baseStat = GameData.GetTable<DataTable.Stats>().GetData(heroName);

            _heroPiece.SetActive(isPieceHero);
            _sprClassType.gameObject.SetActive(true);
            _sprElement.gameObject.SetActive(true);
            _sprTier.gameObject.SetActive(true);
            BLUtils.SetStarGrade(_starCount, data.Star_Idx);
            BLUtils.SetupHeroRoleIcon(_sprClassType, baseStat.Role_Idx);
            BLUtils.SetupElementSpr(_sprElement, baseStat.Element);
            BLUtils.SetupTierSpr(_sprTier, baseStat.Tier);
        }

        BLUtils.SetGameObjectActive(_gearPiece, _Item.IsWeaponSkinPiece());

        // 첫 셋팅 시. 
        // 무조건 선택 카드 시소룩 배경 표시(공통.)
        BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasPvpMapSmallbg,
                                          _sprCard,
                                          "Img_CardGold",
                                          false);

        // The rare and normal frames are hidden at the start of this method and only one is turned
        // on here. HeroBox and other types show neither.
        BLUtils.SetGameObjectActive(_objectTypeRare, QueryData._Gacha._SummonType == eGachaType.Rare); 
        BLUtils.SetGameObjectActive(_objectTypeNormal, QueryData._Gacha._SummonType == eGachaType.Normal); 
    }

    private void ActiveItemTypeSelect()
    {
        if (_Item == null)
            return;

        if (_Item.IsCrest() == true)
            BLUtils.SetGameObjectActive(_crestObj, true);
        else
            BLUtils.SetGameObjectActive(_itemObj, true);
    }

	/// <summary>
	/// The grade effect is played only for multi-summons. Single summons keep it hidden, since
	/// SetReady turned it off.
	/// </summary>
	private void MultiGachaCardResultEffect()
	{
		if (QueryData._Gacha._GachaStyle == eGachaStyle.Multi)
		{
			_effectRewardGrade.SetItemGradeEffect(_Item._item_Idx);
		}
	}
    #endregion

    #region Call_By_Code
    /// <summary>
    /// Called by Invoke through the method name string, so renaming this method breaks auto-open
    /// without any compile error.
    /// </summary>
    public void SetupResult()
    {
        // The glow behind a completed hero's card back is turned off as the card flips.
        SetHeroCardBackEffect(false);

        ActiveItemTypeSelect();

        PlayAnimationGain();

        MultiGachaCardResultEffect();
    }

    public void SetHeroCardBackEffect(bool isActive)
    {
        _offsetCompleteHeroEffect.SetActive(isActive);
    }
    #endregion

    #region CallBack_By_Animation
    /// <summary>
    /// Called by events on the Animator clips, matched by method name, so these names and
    /// signatures must stay as they are.
    /// </summary>
    public void ActiveItemTypeForAniEvt()
    {
		ActiveItemTypeSelect();
	}
	public void AniFinshEvent()
	{
		if (_onFinshHeroGainAnimation != null)
		{
			_onFinshHeroGainAnimation(this);
		}
	}
    public void DisActiveItemTypeForAniEvt()
    {
        BLUtils.SetGameObjectActive(_crestObj, false);
        BLUtils.SetGameObjectActive(_itemObj, false);
    }
    /// <summary>
    /// soundID comes from an animation event int and is cast straight to eSoundID, so it must be a
    /// valid enum value.
    /// </summary>
    public void PlaySound(int soundID)
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound((eSoundID)soundID);
    }
    public void OnClickItem()
    {
        ClickOpenCardOrItem();
    }
    #endregion

    private void ClickOpenCardOrItem()
    {
        // An opened card's button is reused for the tooltip, so clicks after opening must not
        // trigger the open callback again.
        if (_IsOpened == true)
            return;

        _button.isEnabled = false;

        if (_onClickItem != null)
            _onClickItem(this);
    }

    /// <summary>
    /// Turns the button back on and sends presses to the tooltip handler. Setting onPress replaces
    /// any earlier handler, so repeated calls do not stack.
    /// </summary>
    public void ActiveToolTip()
    {
        _button.isEnabled = true;
        UIEventListener.Get(_button.gameObject).onPress = OnPressItemInfo;
    }

    private void OnPressItemInfo(GameObject go, bool isPressed)
    {
        // No tooltip appears before the card is revealed, or while the gacha style still has its
        // default value.
        if (_IsOpened == false
        ||  QueryData._Gacha._GachaStyle == default(eGachaStyle))
            return;

        if (isPressed)
        {
            SingletonScene<ToolTipManager>.Instance.ShowToolTip(_toolTipAnchor, go, _Item);
        }
        else
        {
            SingletonScene<ToolTipManager>.Instance.HideToolTip();
        }
    }
}
