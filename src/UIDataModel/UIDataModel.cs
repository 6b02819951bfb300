/*
 * Two NGUI item cells that draw one item from an ItemHeader: UIItemListObject fills inventory and
 * sell lists, and UIItemObject fills gear, material, reward and battle-result slots. Each public
 * setter first stores a header in the cell, either passed in or looked up by index. It then calls
 * a private SetItemSprites that hides the plain, crest and jewel groups and shows the one that
 * matches the item type, and after that fills labels and markers. Later helpers such as the piece
 * markers, the explanation text, GetIncType and the press tooltip read the stored header, so a
 * setter must assign it before they run. Have/need counts are drawn as a pair and colored by
 * SetCostColor.
 */
using System;
using UnityEngine;
using PacketModel;
using DataTable;
using DataForm;
using System.Collections.Generic;
using Jewel_Base_Table = DataForm.Jewel_Base_Table;

namespace UIDataModel
{
    /// <summary>
    /// Inventory and sell-list cell. It keeps the ItemHeader it shows and writes the select and
    /// batch-sell flags back into that same header object. The flags therefore stay with the data
    /// and are read again by SetData when the cell is refilled.
    /// </summary>
    public class UIItemListObject : UIGridBaseItem
    {
        public UISprite spr_itemIcon;
        public UISprite _bgPromotion;
        public UISprite spr_promotion;
        public GameObject obj_isPiece;
        public GameObject obj_isWeaponSkinPiece;
        public UILabel labelHaveCount;
        public UILabel labelItemName;
        public UILabel labelItemExplain;
        public UITweenScore tweenScoreSellPrice;
        public GameObject selectBoxRect;
        public GameObject selectBoxCicle;
        public Color colorItemStatsType;
        public Color colorItemExplain;
        public UISprite _crestType;
        public UISprite _crestPattern;
        public UISprite _crestGrade;
        public UILabel _jewelGrade;
        public GameObject _itemObj;
        public GameObject _crestObj;
        public GameObject _jewelObj;
        public GameObject _batchSellSelect;

        /// <summary>
        /// Header last passed to a setter. SetPiece, SetWeaponSkinPiece, SetLabelExplain,
        /// SetItemName, SetSellPrice and both selection setters read or write it, so it must be set
        /// before they run.
        /// </summary>
        public ItemHeader _itemHeader;

        /// <summary>
        /// Grid entry point: runs the base handling, then draws the object as an ItemHeader and
        /// hands SetData's item index back to the grid caller.
        /// </summary>
        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);
            return SetData(data as ItemHeader);
        }

        /// <summary>
        /// Plain list entry: the count is a bare number, not the localized count string. The select
        /// box and batch-sell mark are restored from the flags already stored on the header. The
        /// method returns _item_Idx.
        /// </summary>
        public long SetData(ItemHeader data)
        {
            _itemHeader = data;
            SetLabelHaveCount(_itemHeader._HaveCount);
            SetItemSprites(_itemHeader);
            SetPiece();
            SetWeaponSkinPiece();
            SetActiveSelect(data._IsSelected);
            BLUtils.SetGameObjectActive(_batchSellSelect, data._IsBatchSelect);
            return _itemHeader._item_Idx;
        }

        public void SetHide()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// For the package detail type the shown count is fixed at 1; other types show _HaveCount.
        /// Example: a package header with _HaveCount 5 displays 1 through the package string key,
        /// while the normal type displays 5.
        /// </summary>
        public void SetDetail(ItemHeader data, eItemDetailType detailType = eItemDetailType.normal)
        {
            _itemHeader = data;

            var resultGettingCount = detailType == eItemDetailType.package ? 1 : _itemHeader._HaveCount;
            SetLabelHaveDetailCount(resultGettingCount, detailType);

            SetItemSprites(_itemHeader);
            SetLabelExplain();
            SetItemName();
            SetPiece();
            SetWeaponSkinPiece();
        }

        /// <summary>
        /// For useItem the count comes from QueryData._HeroInfo.GetItemData by item index and falls
        /// back to 0 when that returns null. Every other type uses the header's _HaveCount.
        /// </summary>
        public void SetSellInfo(ItemHeader data, eItemDetailType detailType = eItemDetailType.normal)
        {
            _itemHeader = data;

            int installedCount = 0;
            if (detailType == eItemDetailType.useItem)
            {
                SubItemInfo info = QueryData._HeroInfo.GetItemData(_itemHeader._item_Idx);
                installedCount = info == null ? 0 : info.item_count;
            }
            else
            {
                installedCount = _itemHeader._HaveCount;
            }

            SetLabelHaveDetailCount(installedCount, detailType);
            SetItemSprites(_itemHeader);
            SetItemName();
            SetSellPrice();
            SetPiece();
            SetWeaponSkinPiece();
        }

        /// <summary>
        /// Builds the cell from an index alone. The header is looked up first, then
        /// haveCountUseStringKey picks between the localized normal count string and a bare number
        /// for itemCount.
        /// </summary>
        public void SetCommonInfo(int itemIdx, int itemCount, bool haveCountUseStringKey = true)
        {
            _itemHeader = ItemHeader.GetItemHeader(itemIdx);
            if(haveCountUseStringKey == true)
            {
                SetLabelHaveDetailCount(itemCount);
            }
            else
            {
                SetLabelHaveCount(itemCount);
            }
            SetItemSprites(_itemHeader);
            SetItemName();
            SetSellPrice();
            SetPiece();
            SetWeaponSkinPiece();
        }

        /// <summary>
        /// Shows the piece marker when the header reports IsPieceInvenHeroSoul; an unassigned
        /// marker reference is skipped.
        /// </summary>
        private void SetPiece()
        {
            if (obj_isPiece != null)
            {
                obj_isPiece.SetActive(_itemHeader.IsPieceInvenHeroSoul());
            }
        }

        private void SetWeaponSkinPiece()
        {
            if(obj_isWeaponSkinPiece != null)
            {
                obj_isWeaponSkinPiece.SetActive(_itemHeader.IsWeaponSkinPiece());
            }
        }

        /// <summary>
        /// Writes the flag to the header before touching the box, so a later SetData on the same
        /// header shows the same selection.
        /// </summary>
        public void SetActiveSelect(bool isActive)
        {
            _itemHeader._IsSelected = isActive;
            if(selectBoxRect != null)
            {
                selectBoxRect.SetActive(isActive);
            }
        }

        /// <summary>
        /// All three groups are hidden first, so a reused cell only ever shows the group for the
        /// current type. The crest and jewel branches cast the header to the matching DataForm
        /// subtype and read resources or grade from its _table, so those item types must arrive as
        /// that subtype. Other items use the frame for their own _Item_Grade_Idx.
        /// </summary>
        private void SetItemSprites(ItemHeader header)
        {
            _itemObj.SetActive(false);
            _crestObj.SetActive(false);
            BLUtils.SetGameObjectActive(_jewelObj, false);

            if (header._item_Type_Idx == eItem_Type_Idx.Crest)
            {
                _crestObj.SetActive(true);
                DataForm.CrestBase data = header as DataForm.CrestBase;
                
                ItemHeader.SetItemSpr(_crestPattern, data._item_Type_Idx, data._table.Crest_Pattern_Resource);
                ItemHeader.SetItemSpr(_crestType, data._item_Type_Idx, data._table.Crest_Type_Resource);

                ItemHeader.SetCrestGradeSpr(_crestGrade, data._table.Crest_Grade_Idx);
            }
            else if (header._item_Type_Idx == eItem_Type_Idx.Jewel)//보석일 경우 스킬 단색 아이콘으로 셋팅
            {
                Jewel_Base_Table data = header as Jewel_Base_Table;

                BLUtils.SetGameObjectActive(_itemObj, true);
                BLUtils.SetGameObjectActive(_jewelObj, true);

                ItemHeader.SetupPromotionSpr(spr_promotion, _bgPromotion, ePromotion.Lower);                //디자인 요구사항으로 강제로 CMN_item_basic_6.9+중반 으로 셋팅
                ItemHeader.SetItemSpr(spr_itemIcon, header._item_Type_Idx, header._item_Icon_Name);

                if (_jewelGrade != null)
                {
                    BLUtils.SetLabelText(_jewelGrade, data._table.Jewel_Grade.ToString());
                }
            }
            else
            {
                _itemObj.SetActive(true);
                ItemHeader.SetupPromotionSpr(spr_promotion, _bgPromotion, header._Item_Grade_Idx);
                ItemHeader.SetItemSpr(spr_itemIcon, header._item_Type_Idx, header._item_Icon_Name);
            }
        }

        /// <summary>
        /// Like SetActiveSelect, this stores the flag on the header so SetData redraws the
        /// batch-sell mark after the cell is refilled.
        /// </summary>
        public void SetBatchSelect(bool isActive)
        {
            _itemHeader._IsBatchSelect = isActive;
            BLUtils.SetGameObjectActive(_batchSellSelect, isActive);
        }

        // 보유수 셋팅
        private void SetLabelHaveCount(int count)
        {
            // Bare count, passed through SetCommaString with no localized template.
            BLUtils.SetLabelText(labelHaveCount, BLUtils.SetCommaString(count));
        }

        // 보유수 셋팅
        private void SetLabelHaveDetailCount(int count, eItemDetailType detailType = eItemDetailType.normal)
        {
            // The package type uses the Inventory_Item_Get template with its <value> token
            // replaced by the count. All other types use inven_havecount_dec with its own token.
            if(detailType == eItemDetailType.package)
            {
                BLUtils.SetLabelText(labelHaveCount, DataString.GetUIString("Inventory_Item_Get", "<value>", BLUtils.SetCommaString(count)));
            }
            else
            {
                BLUtils.SetLabelText(labelHaveCount, DataString.GetUIString("inven_havecount_dec", "<>EA<>", BLUtils.SetCommaString(count)));
            }
        }

        // 아이템 설명
        private void SetLabelExplain()
        {
            // Crest items get an info string that the crest table builds from the item index.
            // Other items wrap _Item_Explain in colorItemExplain: the hex color from ColorToHex
            // goes first and [-] closes NGUI's color tag.
            string strColor = BLUtils.ColorToHex(colorItemExplain);
            if (_itemHeader._item_Type_Idx == eItem_Type_Idx.Crest)//문장일 경우 스텟 이미지 삽입
            {
                BLUtils.SetLabelText(labelItemExplain, GameData.GetTable<DataTable.CrestBase>().GetCrestInfoString(_itemHeader._item_Idx));
            }
            else
            {
                labelItemExplain.text = string.Format("{0}{1}[-]", strColor, _itemHeader._Item_Explain);
            }
        }
        
        // 아이템 이름
        private void SetItemName()
        {
            labelItemName.text = _itemHeader._Item_Name;
        }

        // 돈
        private void SetSellPrice()
        {
            // The price counter is optional; when present it is handed _Sell_Gold through
            // StartCounter.
            if (tweenScoreSellPrice != null)
            {
                tweenScoreSellPrice.StartCounter(_itemHeader._Sell_Gold); 
            }
        }
    }

    public class UIItemObject : UIGridBaseItem
    {
        public eItem_Parts_Idx partidx;
        public UISprite spr_itemIcon;
        public UISprite spr_promotion;
        public GameObject obj_isPiece;

        public GameObject _anchor_tooltip;

        // 획득 가능시 기본적으로 보이는 NEW표시로 사용
        public GameObject noti;
        public UILabel label_levelInfo;

        public UILabel labelHaveCount;
        public UILabel labelItemName;
        public UILabel labelItemExplain;
        public GameObject selectBox;
        public UILabel labelPromotion;
        public GameObject _levelupAble;
        public GameObject _promotionupAble;
        public GameObject _refinementAble;
        public UISprite _bgPromotion;
        public GameObject _addMatrialMark;

        public UISprite _crestType;
        public UISprite _crestPattern;
        public UISprite _crestGrade;
        public UILabel _jewelGrade;
        public GameObject _itemObj;
        public GameObject _crestObj;
        public GameObject _jewelObj;
        public GameObject _notEnoughItemCountEff;

        public GameObject _objBonusEvent;
        public UILabel _lblBonusValue;
        public GameObject obj_isWeaponPiece;

        public UIItemJewelInfo _jewelInfo;
        public UILabel          _labelSmeltLevel;

        /// <summary>
        /// Cached in Start from the level-up and promotion notice objects;
        /// SetItemGearNotiTweenReset restarts them.
        /// </summary>
        private TweenPosition _promotionupNotiTween;
        private TweenPosition _levelUpNotiTween;
        /// <summary>
        /// Set only by SetupGearMaterial and invoked from OnClick with this cell as the argument.
        /// </summary>
        private System.Action<UIItemObject> _onClick;

        /// <summary>
        /// Tooltip parent passed to ToolTipManager on press; it stays null unless SetItemInfo
        /// assigns it.
        /// </summary>
        private GameObject _itemInfoParent;
        public ItemGear _ItemGearAcc { get; set; }
        public DataForm.ItemEtcMaterial _ItemEtc { get; set; }
        public ItemHeader _ItemHeader { get; set; }
        public QueryForm.HeroInfo _QueryHeroInfo { get; set; }
        public SubHeroEquipment _EquipItem { get; set; }

        /// <summary>
        /// Mirror the numbers last drawn in labelHaveCount. UpdateCount adds to _HaveCount, so a
        /// count setter has to seed it first.
        /// </summary>
        public int _HaveCount { get; set; }
        public int _NeedCount { get; set; }

        public Camera _Camera { get; set; }

        /// <summary>
        /// The tween caches are null until Start runs; SetItemGearNotiTweenReset checks for null
        /// before using them.
        /// </summary>
        void Start()
        {
            if (_promotionupAble != null)
            {
                _promotionupNotiTween = _promotionupAble.GetComponent<TweenPosition>();
            }

            if (_levelupAble != null)
            {
                _levelUpNotiTween = _levelupAble.GetComponent<TweenPosition>();
            }
        }

        /// <summary>
        /// Clears per-use decorations: the NEW dot and the level label are hidden, and both piece
        /// markers are set from the current header.
        /// </summary>
        private void SetBaseOff()
        {
            // Reads _ItemHeader, so every caller must assign it first; SetPvPLegueReward assigns
            // it from the etc-material table before calling this.
            SetIsPiece(_ItemHeader.IsPieceInvenHeroSoul());
            SetIsWeaponPiece(_ItemHeader.IsWeaponSkinPiece());

            SetDotNotice(false);
            SetLevelInfo(null, false);
        }

        /// <summary> 스테이지정보에서 아이템 프리뷰 세팅</summary>
        public void SetDataStageInfo(ItemHeader data, bool isOnInputEvent = true)
        {
            // Stage preview: draws no count. With isOnInputEvent it attaches the press tooltip and
            // stores the UI camera.
            _ItemHeader = data;

            SetItemSprites(_ItemHeader);
            SetBaseOff();

            if (isOnInputEvent == true)
            {
                SetUseToolTip();
            }
        }

        /// <summary>
        /// Battle-result slot. After the sprites and count it adds a UIDragScrollView so drags on
        /// the slot reach the scroll view, subscribes the press tooltip, and shows the event bonus
        /// for the mode. Each call adds one more drag component and one more onPress subscription.
        /// </summary>
        public void SetDataBattleResult(eBattleModeType battleType, Camera camera, ItemHeader data, int gainCount, bool isOnInputEvent = true)
        {
            _ItemHeader = data;
            _Camera = camera;
            SetItemSprites(_ItemHeader);
            SetCount(gainCount);
            SetBaseOff();
            gameObject.AddComponent<UIDragScrollView>();

            if (isOnInputEvent == true)
            {
                UIEventListener.Get(gameObject).onPress += OnPressItemInfo;
            }

            SetBonusEvent(battleType);            
        }

        /// <summary>
        /// Hero-list view: the header comes from the gear table by equipment index. The piece
        /// marker reads the equipment's own _itemHeader, not the looked-up one. GetComponent
        /// expects a BoxCollider2D on the object and disables it, so the slot takes no touches.
        /// </summary>
        public void SetDataHeroList( SubHeroEquipment equipItem, QueryForm.HeroInfo heroInfo, QueryForm.HeroInfoData heroInfoData)
        {
            _EquipItem = equipItem;
            _ItemGearAcc = ItemHeader.GetItemAccGearData(equipItem.item_index);
            _ItemHeader = _ItemGearAcc;
            SetItemSprites(_ItemHeader);

            SetDotNotice(false);
            SetIsPiece(equipItem._itemHeader.IsPieceInvenHeroSoul());
            SetLevelInfo( BLUtils.GetLevelString(equipItem.reinforce_level) , true);

            gameObject.GetComponent<BoxCollider2D>().enabled = false;
        }

        /// <summary>
        /// An unassigned label is skipped. With isShow false the text is still written; SetBaseOff
        /// passes null.
        /// </summary>
        private void SetLevelInfo(string levelInfo, bool isShow = true)
        {
            if (label_levelInfo != null)
            {
                label_levelInfo.gameObject.SetActive(isShow);
                label_levelInfo.text = levelInfo;
            }
        }

        private void SetLevelupAbleNotice(bool isShow)
        {
            BLUtils.SetGameObjectActive(_levelupAble, isShow);
        }

        private void SetPromotionupAbleNotice(bool isShow)
        {
            BLUtils.SetGameObjectActive(_promotionupAble, isShow);
        }

        private void SetDotNotice(bool isShow)
        {
            BLUtils.SetGameObjectActive(noti, isShow);
        }

        private void SetRefinementAbleNotice(bool isShow)
        {
            BLUtils.SetGameObjectActive(_refinementAble, isShow);
        }

        private void SetIsPiece(bool isShow)
        {
            BLUtils.SetGameObjectActive(obj_isPiece, isShow);
        }

        private void SetIsWeaponPiece(bool isShow)
        {
            BLUtils.SetGameObjectActive(obj_isWeaponPiece, isShow);
        }

        /// <summary>
        /// Piece view: the count is drawn as have/need only when isShowHaveCount is true. Example:
        /// 3 owned of 10 needed shows 3/10, colored by SetCostColor.
        /// </summary>
        public void SetupPieceItem(int ItemIndex, int HaveCount, int needCount, bool isShowHaveCount)
        {
            _ItemGearAcc = ItemHeader.GetItemAccGearData(ItemIndex);
            _ItemHeader = _ItemGearAcc;
            SetItemSprites(_ItemHeader);

            if (isShowHaveCount == true)
            {
                SetCount(HaveCount, needCount);
            }

            SetLabelItemName(_ItemHeader._Item_Name);
            SetLabelItemExplain(_ItemHeader._Item_Explain);
        }

        /// <summary>
        /// Delegates to the index/level/parentheses overload of SetupGearBaseItem with the same
        /// index, level and flag.
        /// </summary>
        public void SetupGearCombineItem(int ItemIndex, int itemLevel, int needLevel = 0, bool promotionUseParentheses = true)
        {
            SetupGearBaseItem(ItemIndex, itemLevel, promotionUseParentheses);
        }

        /// <summary>
        /// The frame and promotion label follow the item's table grade, _Item_Grade_Idx.
        /// </summary>
        public void SetupGearBaseItem(int ItemIndex, int itemLevel = 0, bool promotionUseParentheses = true)
        {
            _ItemGearAcc = ItemHeader.GetItemAccGearData(ItemIndex);
            _ItemHeader = _ItemGearAcc;
            SetItemSprites(_ItemHeader);
            SetLabelItemName(_ItemHeader._Item_Name);
            SetLevelInfo(BLUtils.GetLevelString(itemLevel), true);
            SetPromotionName(_ItemHeader._Item_Grade_Idx, promotionUseParentheses);
        }

        /// <summary>
        /// For a promotion other than the table grade. It skips SetItemSprites and draws the icon
        /// and frame straight from the given promotion, so the crest and jewel groups are not
        /// toggled here.
        /// </summary>
        public void SetupGearBaseItem(int ItemIndex, int itemLevel, ePromotion promotion, bool promotionUseParentheses = true)
        {
            _ItemGearAcc = ItemHeader.GetItemAccGearData(ItemIndex);
            _ItemHeader = _ItemGearAcc;
            ItemHeader.SetItemSpr(spr_itemIcon, _ItemHeader._item_Type_Idx, _ItemHeader._item_Icon_Name);
            ItemHeader.SetupPromotionSpr(spr_promotion, _bgPromotion, promotion);
            SetLabelItemName(_ItemHeader._Item_Name);
            SetLevelInfo(BLUtils.GetLevelString(itemLevel), true);
            SetPromotionName(promotion, promotionUseParentheses);
        }

        /// <summary>
        /// Material slot. The label reads have/need, the not-enough effect shows when have &lt;
        /// need, and the add mark shows only when ShowAddMark is true and need &gt; have. Example:
        /// have 2, need 5 shows 2/5 with the effect and mark on; have 5, need 5 turns both off.
        /// </summary>
        public void SetupGearMaterial(int itemIndex, int haveCount, int needCount, Action<UIItemObject> onClick = null, bool ShowAddMark = true)
        {
            _ItemGearAcc = ItemHeader.GetItemAccGearData(itemIndex);
            _ItemHeader = _ItemGearAcc;
            SetItemSprites(_ItemHeader);


            _HaveCount = haveCount;
            _NeedCount = needCount;

            if(labelHaveCount != null)
            {
                labelHaveCount.gameObject.SetActive(true);
            }

            BLUtils.SetGameObjectActive(_notEnoughItemCountEff, haveCount < needCount);
            BLUtils.SetLabelText(labelHaveCount, string.Format("{0}/{1}", BLUtils.SetCommaString(haveCount), BLUtils.SetCommaString(needCount)));
            BLUtils.SetCostColor(labelHaveCount, haveCount, needCount);
            BLUtils.SetGameObjectActive(_addMatrialMark, ShowAddMark && needCount > haveCount);
            _onClick = onClick;
        }

        /// <summary>
        /// NGUI click message: fires the material callback when one is set, then plays the click
        /// scale tween.
        /// </summary>
        void OnClick()
        {
            if(_onClick != null)
            {
                _onClick(this);
            }

            CallClickTweenScale();
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        /// <summary> 제련가능 여부 체크 </summary>
        bool SetupRefinementNotiMark(SubHeroEquipment equipItem, QueryForm.HeroInfo heroInfo, QueryForm.HeroInfoData heroInfoData)
        {
            // Only an enable status turns the refinement mark on; any other status hides it. The
            // result is also returned.
            eCheckStatus eStatus = UIContentChecker.CheckRefinement(heroInfoData._heroInfo.hero_no, heroInfoData._heroInfo.hero_seq, (eItem_Parts_Idx)(int)equipItem.item_parts_index);

            bool IsEquipLevelUp = (eCheckStatus.enable == eStatus);
            SetRefinementAbleNotice(IsEquipLevelUp);
            return IsEquipLevelUp;
        }

        /// <summary> 승급가능 여부 체크 </summary>
        bool SetupPromotionUpNoticeMark(SubHeroEquipment equipItem, QueryForm.HeroInfo heroInfo, QueryForm.HeroInfoData heroInfoData)
        {
            // hero_grade is cast to ePromotion for the promotion check; only an enable status
            // shows the mark.
            eCheckStatus eStatus = UIContentChecker.CheckEquipPromotionUpAble(equipItem, (ePromotion)heroInfoData._heroInfo.hero_grade);

            bool isPromotionUp = (eCheckStatus.enable == eStatus);
            SetPromotionupAbleNotice(isPromotionUp);
            return isPromotionUp;
        }

        /// <summary> 레벨업 가능여부 체크 </summary>
        bool SetupLevelUpNoticeMark(SubHeroEquipment equipItem, QueryForm.HeroInfoData heroInfoData)
        {
            // The check uses the hero's level; only an enable status shows the level-up mark.
            eCheckStatus eStatus = UIContentChecker.CheckEquipLevelUpAble(equipItem, heroInfoData._heroInfo.hero_level);

            bool isLevelUp = (eCheckStatus.enable == eStatus);
            SetLevelupAbleNotice(isLevelUp);
            return isLevelUp;
        }

        /// <summary>
        /// Passes the hero's jewel entries whose part matches this equipment's part; with no match
        /// an empty list still goes to SetJewelSlot.
        /// </summary>
        void SetJewelInfo(QueryForm.HeroInfoData heroInfoData, SubHeroEquipment equipItem)
        {
            if (_jewelInfo == null)
            {
                return;
            }

            List<HeroEquipJewelList> jewelData = heroInfoData._heroJewelList.FindAll(jewel => jewel.item_parts_idx == equipItem.item_parts_index);
            _jewelInfo.SetJewelSlot(jewelData);
        }

        /// <summary>
        /// Shows the smelt step with a plus prefix; for example smelt_step 3 shows +3. A null
        /// equipment leaves the label unchanged.
        /// </summary>
        void SetSmeltLevel(SubHeroEquipment equipItem)
        {
            if( equipItem == null )                 return;

            BLUtils.SetLabelText(_labelSmeltLevel, string.Format("+{0}", equipItem.smelt_step));
        }

        /// <summary>
        /// NGUI drag message: hides any tooltip opened by a press on this slot.
        /// </summary>
        void OnDrag(Vector2 delta)
        {
            SingletonScene<ToolTipManager>.Instance.HideToolTip();
        }

        /// <summary>
        /// Order of cases: no bonus object, nothing happens. No bonus event for the mode, the
        /// object is hidden. Otherwise it is shown and filled with the output string for this
        /// item's increase type, and hidden again if that string is null or empty. Without
        /// _lblBonusValue the object stays visible and no text is set.
        /// </summary>
        public void SetBonusEvent(eBattleModeType battleType)
        {
            if (null == _objBonusEvent)
            {
                return;
            }

            if (!QueryData._EventInfo.IsExistBonusEvent(battleType))
            {
                _objBonusEvent.SetActive(false);
                return;
            }

            _objBonusEvent.SetActive(true);

            var incType = GetIncType();
            var incResule = QueryData._EventInfo.GetOutputString(battleType, incType);

            if(_lblBonusValue)
            {
                if(!string.IsNullOrEmpty(incResule))
                {
                    _lblBonusValue.text = incResule;
                }
                else
                {
                    _objBonusEvent.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Maps the item type to a reward increase category. Both survival point types give
        /// Survival_Point_Inc and gold gives Gold_Inc. Any other type, or no header, gives
        /// Item_Inc.
        /// </summary>
        private EventSystem.Reward_Inc_Type GetIncType()
        {
            if (_ItemHeader == null) return EventSystem.Reward_Inc_Type.Item_Inc;
            switch(_ItemHeader._item_Type_Idx)
            {
                case eItem_Type_Idx.Survival_Point:
                case eItem_Type_Idx.Free_Survival_Point:
                    return EventSystem.Reward_Inc_Type.Survival_Point_Inc;
                case eItem_Type_Idx.Gold:
                    return EventSystem.Reward_Inc_Type.Gold_Inc;
                default:
                    return EventSystem.Reward_Inc_Type.Item_Inc;
            }
        }

        /// <summary>
        /// Hero equipment slot: header from ItemAccGearBase by index, then the notices for the
        /// current page, reinforce level, jewel slots and smelt step.
        /// </summary>
        public void SetGearItemControllor(SubHeroEquipment equipItem, QueryForm.HeroInfo heroInfo, QueryForm.HeroInfoData heroInfoData, eHeroInfoContentPage contentPage)
        {
            _EquipItem = equipItem;
            _ItemGearAcc = GameData.GetTable<ItemAccGearBase>().GetData(equipItem.item_index);
            _ItemHeader = _ItemGearAcc;

            SetItemSprites(_ItemHeader);

            UpdateNotice(equipItem, heroInfo, heroInfoData, contentPage);
            SetLevelInfo(BLUtils.GetLevelString(equipItem.reinforce_level), true);

            SetJewelInfo(heroInfoData, equipItem);

            SetSmeltLevel(equipItem);
        }

        /// <summary>
        /// All three marks are cleared first, so switching pages leaves no mark from the previous
        /// page. Only EquipUpgrade (level-up and promotion) and SmeltRefinement (refinement) turn
        /// any back on.
        /// </summary>
        public void UpdateNotice(SubHeroEquipment equipItem, QueryForm.HeroInfo heroInfo, QueryForm.HeroInfoData heroInfoData, eHeroInfoContentPage contentPage)
        {
            SetPromotionupAbleNotice(false);
            SetLevelupAbleNotice(false);
            SetRefinementAbleNotice(false);

            if (contentPage == eHeroInfoContentPage.EquipUpgrade)
            {
                SetupLevelUpNoticeMark(equipItem, heroInfoData);
                SetupPromotionUpNoticeMark(equipItem, heroInfo, heroInfoData);
            }
            else if (contentPage == eHeroInfoContentPage.SmeltRefinement)
            {
                SetupRefinementNotiMark(equipItem, heroInfo, heroInfoData);
            }
            else
            {
                //보석은 별도의 정책
            }
        }

        /// <summary>
        /// Equipment picker: plays the scale-in tween, shows level, name and bracketed promotion,
        /// clears the select box, then updates the notices for the page.
        /// </summary>
        public void SetupItemControllor(SubHeroEquipment equipItem, QueryForm.HeroInfo heroInfo, QueryForm.HeroInfoData heroInfoData, eHeroInfoContentPage contentPage)
        {
            _EquipItem = equipItem;
            _ItemGearAcc = GameData.GetTable<ItemAccGearBase>().GetData(equipItem.item_index);
            _ItemHeader = _ItemGearAcc;

            SetItemSprites(_ItemHeader);
		
            SetTweenScale();
            SetLevelInfo( BLUtils.GetLevelString(equipItem.reinforce_level) , true);
            SetItemName(_ItemGearAcc._Item_Name);
            SetSelectBox(false);
            SetPromotionName(_ItemGearAcc._Item_Grade_Idx);
            UpdateNotice(equipItem, heroInfo, heroInfoData, contentPage);
        }

        /// Tween Scale 효과
        void SetTweenScale()
        {
            // Begin sets up a 0.2-second tween on the icon. Setting from and to right after makes
            // it grow from half size to full size.
            TweenScale tween = UITweener.Begin<TweenScale>(spr_itemIcon.gameObject, 0.2f);
            tween.from = new Vector3(0.5f, 0.5f, 0.5f);
            tween.to = new Vector3(1.0f, 1.0f, 1.0f);
        }

        /// <summary>
        /// Press shows the tooltip for the stored header at _anchor_tooltip, with _itemInfoParent
        /// as parent; release hides it.
        /// </summary>
        void OnPressItemInfo(GameObject go, bool isPressed)
        {
            if (isPressed)
            {
                SingletonScene<ToolTipManager>.Instance.ShowToolTip(_anchor_tooltip, go, _ItemHeader, _itemInfoParent);
            }
            else
            {
                SingletonScene<ToolTipManager>.Instance.HideToolTip();
            }
        }

        /// <summary>
        /// Looks up the header by index before SetBaseOff, which reads it.
        /// </summary>
        public void SetPvPResultBox(int itemIdx, int count)
        {
            _ItemHeader = ItemHeader.GetItemHeader(itemIdx);

            SetBaseOff();
            SetItemSprites(_ItemHeader);
            SetCount(count);
        }

        /// <summary>
        /// Index 0 hides the slot and returns. Otherwise the header is read from the etc-material
        /// table and the count is fixed at 1.
        /// </summary>
        public void SetPvPLegueReward(int itemIdx)
        {
            if (itemIdx == 0) 
            {
                gameObject.SetActive(false);
                return;
            }
            DataForm.ItemEtcMaterial ItemData = GameData.GetTable<DataTable.ItemEtcMaterial>().GetData(itemIdx);
            _ItemHeader = ItemData;

            SetBaseOff();
            SetItemSprites( ItemData);
            SetCount(1);
        }

        /// <summary>
        /// Sweep reward: like the battle-result path but without SetBaseOff or a drag component. It
        /// stores the camera, adds the press tooltip and shows the mode's bonus.
        /// </summary>
        public void SetSweepItem(Camera cam, ItemHeader header, int gainCount, eBattleModeType battleType)
        {
            _Camera = cam;
            _ItemHeader = header;
            SetItemSprites(header);

            SetIsPiece(_ItemHeader.IsPieceInvenHeroSoul());
            SetCount(gainCount);
            UIEventListener.Get(gameObject).onPress += OnPressItemInfo;

            SetBonusEvent(battleType);
        }

        /// <summary>
        /// SetCommonStyle assigns _ItemHeader, which the explanation line then reads; the press
        /// tooltip is attached afterwards.
        /// </summary>
        public void SetItemInfo(int itemIdx, int itemCount, GameObject ItemInfoParent)
        {
            SetCommonStyle(itemIdx, itemCount);
            SetLabelItemExplain(_ItemHeader._Item_Explain);
            _itemInfoParent = ItemInfoParent;

            UIEventListener.Get(gameObject).onPress += OnPressItemInfo;
        }

        /// <summary>
        /// Piece inventory: only the sprites and name are set; counts and markers keep their
        /// previous state.
        /// </summary>
        public void SetPeiceInven(ItemHeader itemHeader)
        {
            _ItemHeader = itemHeader;
            SetItemSprites(_ItemHeader);
            SetItemName(_ItemHeader._Item_Name);
        }

        /// <summary>
        /// Same hide-then-enable scheme as the list cell, but every toggle goes through BLUtils.
        /// The jewel branch sets no promotion frame.
        /// </summary>
        private void SetItemSprites(ItemHeader item)
        {
            BLUtils.SetGameObjectActive(_itemObj, false);
            BLUtils.SetGameObjectActive(_crestObj, false);
            BLUtils.SetGameObjectActive(_jewelObj, false);

            if (item._item_Type_Idx == eItem_Type_Idx.Crest)
            {
                BLUtils.SetGameObjectActive(_crestObj, true);
                DataForm.CrestBase data = item as DataForm.CrestBase;

                ItemHeader.SetItemSpr(_crestPattern, item._item_Type_Idx, data._table.Crest_Pattern_Resource);
                ItemHeader.SetItemSpr(_crestType, item._item_Type_Idx, data._table.Crest_Type_Resource);

                ItemHeader.SetCrestGradeSpr(_crestGrade, data._table.Crest_Grade_Idx);
            }
            else if (item._item_Type_Idx == eItem_Type_Idx.Jewel)//보석일 경우 스킬 단색 아이콘으로 셋팅
            {
                Jewel_Base_Table data = item as Jewel_Base_Table;

                BLUtils.SetGameObjectActive(_itemObj, true);
                BLUtils.SetGameObjectActive(_jewelObj, true);

                ItemHeader.SetItemSpr(spr_itemIcon, item._item_Type_Idx, item._item_Icon_Name);

                if (_jewelGrade != null)
                {
                    BLUtils.SetLabelText(_jewelGrade, data._table.Jewel_Grade.ToString());
                }
            }
            else
            {
                BLUtils.SetGameObjectActive(_itemObj, true);
                ItemHeader.SetItemSpr(spr_itemIcon, item._item_Type_Idx, item._item_Icon_Name);
                ItemHeader.SetupPromotionSpr(spr_promotion, _bgPromotion, item._Item_Grade_Idx);
            }
        }

        /// <summary>
        /// Generic reward cell by index. With the default mode Non it returns before the bonus
        /// lookup, so _objBonusEvent keeps its current state.
        /// </summary>
        public void SetCommonStyle(int itemIdx, int count, eBattleModeType battleType = eBattleModeType.Non)
        {
            _ItemHeader = ItemHeader.GetItemHeader(itemIdx);

            SetBaseOff();
            SetItemSprites(_ItemHeader);
            SetCount(count);
            SetItemName(_ItemHeader._Item_Name);

            if (battleType == eBattleModeType.Non)
            {
                return;
            }

            SetBonusEvent(battleType);
        }

        public void SetItemName(string itemName)
        {
            if (labelItemName != null)
            {
                labelItemName.text = itemName;
            }
        }

        public void SetSelectBox(bool isShow)
        {
            if (selectBox != null)
            {
                selectBox.SetActive(isShow);
            }
        }

        /// <summary>
        /// Have/need form: activates the label if it exists, writes have/need and lets SetCostColor
        /// color it from the two numbers.
        /// </summary>
        private void SetCount(int HaveCount, int NeedCount)
        {
            _HaveCount = HaveCount;
            _NeedCount = NeedCount;

            if(labelHaveCount != null)
            {
                labelHaveCount.gameObject.SetActive(true);
            }
            BLUtils.SetLabelText(labelHaveCount, string.Format("{0}/{1}", BLUtils.SetCommaString(HaveCount), BLUtils.SetCommaString(NeedCount)));
            BLUtils.SetCostColor(labelHaveCount, HaveCount, NeedCount);
        }

        /// <summary>
        /// Single-number form: unlike the pair form, nothing is written when labelHaveCount is
        /// null.
        /// </summary>
        private void SetCount(int count)
        {
            _HaveCount = count;
            if (labelHaveCount != null)
            {
                labelHaveCount.gameObject.SetActive(true);
                BLUtils.SetLabelText(labelHaveCount, string.Format("{0}", BLUtils.SetCommaString(count)));
            }
        }

		/// <summary>
		/// Adds a delta to the stored count and redraws it. Example: _HaveCount 10 and
		/// UpdateCount(-3) show 7.
		/// </summary>
		public void UpdateCount(int count)
		{
			_HaveCount += count;
			BLUtils.SetLabelText(labelHaveCount, BLUtils.SetCommaString(_HaveCount));
		}

        private void SetLabelItemName(string name)
        {
            if (labelItemName != null)
            {
                labelItemName.text = name; 
            }
        }

        private void SetLabelItemExplain(string explain)
        {
            if (labelItemExplain != null)
            {
                labelItemExplain.text = explain; 
            }
        }

        public void SetActiveCountLabel(bool isActive)
        {
            if (labelHaveCount != null)
            {
                BLUtils.SetGameObjectActive(labelHaveCount.gameObject, isActive);
            }
        }

        /// <summary>
        /// Color and name both come from the Promotion table. useParentheses true gives the name
        /// inside "( )", false gives the bare name.
        /// </summary>
        public void SetPromotionName(ePromotion promotion, bool useParentheses = true)
        {
            if (labelPromotion != null)
            {
                Promotion table = GameData.GetTable<Promotion>();
                labelPromotion.color = table.GetPromotionColor(promotion);
                labelPromotion.text = !useParentheses ? string.Format("{0}", table.GetPromotionName(promotion)) : string.Format("( {0} )", table.GetPromotionName(promotion));
            }
        }

        /// <summary>
        /// Each call adds one more onPress subscription and points _Camera at the UI camera.
        /// </summary>
        public void SetUseToolTip()
        {
            UIEventListener.Get(gameObject).onPress += OnPressItemInfo;
            _Camera = UIManager._Instance._UICamera;
        }

        /// <summary>
        /// Each notice tween that is active in the hierarchy is deactivated, rewound, played
        /// forward and reactivated, so its motion starts again from the beginning. Inactive notices
        /// are left alone.
        /// </summary>
        public void SetItemGearNotiTweenReset()
        {
            if (_levelUpNotiTween != null && _levelUpNotiTween.gameObject.activeInHierarchy)
            {
                _levelUpNotiTween.gameObject.SetActive(false);
                _levelUpNotiTween.ResetToBeginning();
                _levelUpNotiTween.PlayForward();
                _levelUpNotiTween.gameObject.SetActive(true);
            }

            if (_promotionupNotiTween != null && _promotionupNotiTween.gameObject.activeInHierarchy)
            {
                _promotionupNotiTween.gameObject.SetActive(false);
                _promotionupNotiTween.ResetToBeginning();
                _promotionupNotiTween.PlayForward();
                _promotionupNotiTween.gameObject.SetActive(true);
            }
        }
    }
}
