/*
 * Shows the hero soul boxes of one package in a grid, fills a detail panel for the selected hero,
 * and lets the player open the selected box through a confirmation popup and a server request.
 * Setup stores the package index and callback, hooks the grid click handler, then builds the grid,
 * which selects the first entry and fills the details right away. Each click swaps the selection
 * and reloads the details through SetupHeroBaseData, which refreshes _heroData, _baseData and
 * _havePieceCount. Those fields are what the confirmation and the server request read later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIPopSoulPackageSelectPopup : UIBaseModel_SkillInfo
{
	public UIBaseGrid _heroGird;
	public UITabButton_Control _tapControl;
	public UIHeroSpine _spineHero;
	public GameObject _spineObj;
    public UILabel _labelHeroName2;
    public UILabel _labelHeroRole;
    public UISprite _sprHeroType2;
	public GameObject[] _heroStar2;
    public GameObject[] _haveHeroInfo;
    public UILabel _labelSoulPieceCount;

    public StatusGraph _statusGraph;


    public UISprite _sprTier;
    public UISprite _sprElement;

    private QueryForm.HeroInfoData _heroData;
    private DataForm.BaseStats _baseData;

    private int _packageIdx = 0;
    /// <summary>
    /// Held soul piece count for the selected hero, set in SetSoulPieceCount and passed to the
    /// confirmation popup.
    /// </summary>
    private int _havePieceCount = 0;

    private UIDataModel.SoulPackageItemInfo _selectInfo;
    Action _onCallBack;
    /// <summary>
    /// The click handler is registered before CreateGrid fills the grid, and the back key is bound
    /// to OnClickClose, which unbinds it again.
    /// </summary>
    public void Setup (int packageIdx, Action onCallBack)
    {
        _packageIdx = packageIdx;
        _onCallBack = onCallBack;
        InitGrid();
        CreateGrid();
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnClickClose);
    }

    private void SetupHeroBaseData()
    {
        // The box item's header is read as a material item: Item_Value_Cnt gives the hero index
        // and Star_Idx gives the star for the preview hero, which is built at the Lower promotion.
        DataForm.ItemEtcMaterial data = DataForm.ItemHeader.GetItemHeader(_selectInfo._table.Item_Idx) as DataForm.ItemEtcMaterial;
        int heroIdx = data.Item_Value_Cnt;
        int star = data.Star_Idx;

        var heroBase = QueryForm.HeroInfoData.CreateBasicHeroInfo((eUnitName)heroIdx, ePromotion.Lower, star);
        _heroData = heroBase;
        // Stats come from the stats table keyed by the preview hero's hero_seq, and every later
        // Set call reads from _baseData.
        _baseData = GameData.GetTable<DataTable.Stats>().GetData(heroBase._heroInfo.hero_seq);

        _spineHero.SetHeroSpine(_spineObj,_heroData, _heroData.GetUseWeaponSkinIndex(), 0, eUnitAnimation.finish_start);
        BLUtils.SetupHeroRoleIcon(_sprHeroType2, _baseData.Role_Idx);

        BLUtils.SetupElementSpr(_sprElement, _baseData.Element);
        BLUtils.SetupTierSpr(_sprTier, _baseData.Tier);

        SetSkills(_baseData, _heroData, false);

        SetHeroName();
        SetHeroRole();
        SetupUnitIconInfos();
        SetHaveHeroInfo(heroIdx);
        SetSoulPieceCount(heroIdx);
        SetHeroStatusGraph();
    }

    #region << 조각 리스트 셋팅 부분 >>
    private void InitGrid()
    {

        _heroGird._onClickActionGameObject += OnClickItem;
    }
    private void SetHeroName()
    {
        _labelHeroName2.text = _baseData._UnitName;
    }
    private void SetHeroRole()
    {
        BLUtils.SetLabelText(_labelHeroRole, BLUtils.GetRoleString(_baseData.Unit_Idx));
    }
    private void SetupUnitIconInfos()
    {
        var starData = GameData.GetStarInfoTable().GetData(_heroData._heroInfo.hero_star);
        for (int i = 0; i < _heroStar2.Length; i++)
        {
            // Only the object whose position matches the star count is shown. For example, Star 3
            // activates _heroStar2[2] and hides the others.
            _heroStar2[i].SetActive((i + 1) == starData.Star);
        }
    }
    private void SetHaveHeroInfo(int heroIdx)
    {
        // Index 0 of _haveHeroInfo is shown when the player owns the hero, and index 1 when they
        // do not.
        bool isHaveInfo = QueryData._HeroInfo.FindHeroInfoUnitName(heroIdx) != null ? true : false;

        _haveHeroInfo[0].SetActive(isHaveInfo);
        _haveHeroInfo[1].SetActive(!isHaveInfo);
    }

    private void SetSoulPieceCount(int heroIdx)
    {
        var subItemData = QueryData._HeroInfo.GetItemData(_baseData.Hero_Soul_Water);
        
        // The count of the hero's Hero_Soul_Water item is used, or 0 when the player has no such
        // item.
        _havePieceCount = subItemData != null ? subItemData.item_count : 0;

        var heroInfo = QueryData._HeroInfo.FindHeroInfoUnitName(heroIdx);
        var starInfoTable = GameData.GetStarInfoTable();
        // An owned hero shows the cost of the star step after its current one. An unowned hero
        // shows the cost of that hero's first star step.
        var starInfo = heroInfo != null ? starInfoTable.GetNext(heroInfo._heroInfo.hero_star) : starInfoTable.GetData(starInfoTable.GetHeroFirstStarIdx((eUnitName)heroIdx));

        int starPiece = starInfo.SoulStone_Cost;
        _labelSoulPieceCount.text = string.Format ("{0}/{1}", BLUtils.SetCommaString(_havePieceCount), BLUtils.SetCommaString(starPiece));

        bool isFinalStarStep = starInfoTable.IsFinalStarStep (starInfo);

        // At the final star step no further cost applies, so only the held count is shown instead
        // of "held/cost" (for example 120/50).
        if (isFinalStarStep) {
            _labelSoulPieceCount.text = string.Format ("{0}", BLUtils.SetCommaString(_havePieceCount));
            return;
        }

        _labelSoulPieceCount.text = string.Format ("{0}/{1}", BLUtils.SetCommaString(_havePieceCount), BLUtils.SetCommaString(starPiece));
    }
    #region << 그래프 >>
    private void SetHeroStatusGraph()
    {
        // The graph is optional, so a popup without one skips this step.
        if (_statusGraph != null)
        {
            _statusGraph.DrawStatusGraph(_baseData.M_Def, _baseData.P_Def, _baseData.HP, _baseData.M_Atk, _baseData.P_Atk);
        }
    }
    #endregion
    private void OnClickItem(GameObject obj)
    {
        var listItem = obj.GetComponent<UIDataModel.SoulPackageSelectItem>();
        var itemData = listItem.GetData();

        // Padding slots carry table Idx -1 and are ignored, so the current selection stays.
        if (itemData == null || itemData._table.Idx == -1) return;

        // The previous selection is cleared both in its data and on its grid item. The item is
        // found by table Idx because only the data object is kept.
        if (_selectInfo != null)
        {
            _selectInfo._isSelect = false;

            var curSelectItem = FindListItem(_selectInfo._table.Idx);
            
            if (curSelectItem != null) curSelectItem.SetSelect(false);
        }

        _selectInfo = itemData;

        listItem.SetSelect(true);

        SetupHeroBaseData();

    }


    /// <summary>
    /// Scans every grid item in order and returns the first whose data has the given table Idx, or
    /// null when none matches.
    /// </summary>
    private UIDataModel.SoulPackageSelectItem FindListItem (int idx)
    {
        var grid = _heroGird.GetAllItemObject();

        foreach (var listItem in grid)
        {
            var selectItem = listItem as UIDataModel.SoulPackageSelectItem;
            var data = selectItem.GetData();
            if (data != null && data._table.Idx == idx)
            {
                return selectItem;
            }
        }

        return null;
    }
    #endregion
    #region 그리드
    private void CreateGrid()
    {
        ArrayList cashGridlist = new ArrayList();

        List<Model.Item_Box_Table> heroBoxList = GameData.GetTable<DataTable.Item_Box_Table>().FindHeroInfo(_packageIdx);

        // The grid always holds at least 16 entries. For example, 5 boxes give 5 real entries plus
        // 11 padding entries with Idx -1, while 20 boxes give 20 entries and no padding.
        int count = heroBoxList.Count > 16 ? heroBoxList.Count : 16;

        for (int i = 0; i < count; i++)
        {
            if (heroBoxList.Count > i)
            {
                var input = new UIDataModel.SoulPackageItemInfo();
                input._table = heroBoxList[i];
                input._isSelect = false;
                cashGridlist.Add(input);
            }
            else {
                Model.Item_Box_Table data = new Model.Item_Box_Table();

                data.Idx = -1;

                var input = new UIDataModel.SoulPackageItemInfo();
               
                input._table = data;
                input._isSelect = false;

                cashGridlist.Add(input);
            }

            
        }

		_heroGird.SetData(cashGridlist);

		var items = _heroGird.GetAllItemObject();

		// The first entry is selected by default, and the 16-entry minimum keeps the list handed
		// to the grid from being empty.
		var firstItem = items[0] as UIDataModel.SoulPackageSelectItem;
		firstItem.SetSelect(true);
		_selectInfo = firstItem.GetData();
        SetupHeroBaseData();
    }

    #endregion

    #region UI Action
    public void OnClickClose()
    {
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnClickClose);

        BtnPopUpBack();
    }

    public void OnClickSummon() {
        // Without a selection there is no box to open, so nothing happens.
        if (_selectInfo == null) return;

        CreateBoxUseConfirm();
    }

    private void CreateBoxUseConfirm()
    {
        // The confirmation gets the hero's soul item index and the held piece count, and
        // SendPacket runs as its confirm action.
        var itemInfo = DataForm.ItemHeader.GetItemHeader(_baseData.Hero_Soul_Water);

        GameObject obj = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1);

        GameObject popCreatead = BLUtils.CreateGameObjectWithParent(obj, ConstValues.PopsNames._choiceBoxUseConfirm);

        var pop = popCreatead.GetComponent<UIPopChoiceBoxUse> ();

        pop.Create();

        pop.Setup (itemInfo._item_Idx, _havePieceCount, SendPacket);
    }

    private void SendPacket () {
		        
		// Requests opening the selected box slot by box item index and slot order. On the
		// response, the callback runs, the popup closes, and the gacha state is set to a single
		// HeroBox summon before the summon screen is created.
		Network.ServerControl._RealServer.ItemChoiceHeroBoxOpen(_selectInfo._table.Box_Item_Idx, _selectInfo._table.Slot_Order, 
            (string result) => { 

            if (_onCallBack != null) _onCallBack ();

            OnClickClose();

            QueryData._Gacha._SummonType = eGachaType.HeroBox;
            QueryData._Gacha._GachaStyle = eGachaStyle.Single;
            UIManager._Instance.CreateSummon(() =>
            {

            }, null); 
                
            });

	
	}
    #endregion
}
