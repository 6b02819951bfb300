/*
 * Drives the weapon skin page of the hero info screen. SetUI draws the hero spine and rebuilds the
 * skin grid and the buff grid. It then selects the equipped skin and shows the hero's total stars,
 * which is the sum of skin levels. The selected skin is held in _selectSkinInfo, and the action
 * buttons and notice are set from it. Summon and upgrade open Skin_ConfirmPopup, whose callback
 * sends the request to the server. Successful server replies rebuild the grids and select the same
 * skin again by Weapon_Skin_Idx, because rebuilding creates new item objects.
 */
using DataForm;
using DataTable;
using Model;
using Network;
using PacketModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Skin_ContentPage : UIContentPage 
{
    public UIHeroSpine _uiHeroSpine;
    public GameObject _anchorHeroSpine;
    public GameObject _gridItem;
    public UIGrid _skinGrid;
    public UIBaseGrid _buffGrid;
    public UILabel _totalGradeCount;
    public GameObject _upgradeNotice;
    public GameObject _summonNotice;

    public UIButtonToogle _equipBtn;
    public UIButtonToogle _upgradeBtn;
    public UIButtonToogle _summonBtn;

    public UITargetTo _targetTo;

    public GameObject _btnBlank;


    /// <summary>
    /// The current selection. It is replaced by grid data after each rebuild and matched across
    /// rebuilds by Weapon_Skin_Idx.
    /// </summary>
    private UIDataModel.WeaponSkinInfo _selectSkinInfo;
    /// <summary>
    /// The buff item last clicked. BuffCallBack updates this item when the server replies.
    /// </summary>
    private UIDataModel.Weapon_SkinBuffListItem _selectBuffSc;

    /// <summary>
    /// Live skin grid items. CreateWeaponGrid empties and refills this list.
    /// </summary>
    private List<UIDataModel.WeapoinSkinListItem> _gridItemList = new List<UIDataModel.WeapoinSkinListItem>();

    private QueryForm.HeroInfoData _HeroData { get; set; }

    public override void Init(eHeroInfoContentPage page)
    {
        base.Init(page);

        InitGrid();
    }

    public override void Setup(QueryForm.HeroInfoData data, eItem_Parts_Idx parts = eItem_Parts_Idx.non)
    {
        _HeroData = data;
    }

    public override void SetUI()
    {
        // The page opens showing the equipped skin rather than the selected one.
        SetHeroSpine(true, 0);
        CreateWeaponGrid();
        CreateWeaponBuffGrid();

        FirstItemClick();
        SetTotalCount();
    }

    public override void RefreshUI()
    { 
        SetUI();

    }

    private void SetHeroSpine(bool useEquipSkin, int useSkinIndex)
    {
        int skinIndex = 0;
        skinIndex = !useEquipSkin ? useSkinIndex : _HeroData.GetUseWeaponSkinIndex();

        _uiHeroSpine.SetHeroSpine(_anchorHeroSpine, _HeroData, skinIndex, 0, eUnitAnimation.attack01);
    }

    private void InitGrid()
    {
        _buffGrid._onClickActionGameObject += OnClickBuff;
    }

    private int TotalStarCount()
    {
        List<HeroWeaponSkinList> list = _HeroData._weaponSkinList;
        int count = 0;
        // This sums skin_level over the hero's skin list, so levels 2, 3 and 0 give 5.
        list.ForEach(obj => count += obj.skin_level);
        return count;
    }

    private void SetTotalCount()
    {
        BLUtils.SetLabelText(_totalGradeCount, BLUtils.SetCommaString(TotalStarCount()));
    }

    bool IsSummon(HeroWeaponSkinList item)
    {
        // A non-zero skin_idx marks a skin the player owns. Unowned entries carry 0.
        return item.skin_idx != 0;
    }

    private void SetBtns(HeroWeaponSkinList item)
    {
        SetBtns(IsSummon(item), item.skin_use == 1);
    }

    static DataTable.Weapon_Skin_Table GetWeaPonSkinTable()
    {
        return GameData.GetTable<DataTable.Weapon_Skin_Table>();
    }

    private void SetBtns(bool isSummonItem, bool equipItem)
    {
        // Default skins can never be upgraded, and they show _btnBlank.
        bool isDefaultWeapon = GetWeaPonSkinTable().IsDefaultWeaponSkin(_selectSkinInfo._tableInfo._table);
        bool isUpgradeAble = isSummonItem && !isDefaultWeapon;

        _equipBtn.SetActive(true);
        // Summon is offered only for unowned skins, and upgrade only for owned skins that are not
        // default. Equip is always shown.
        _summonBtn.SetActive(!isSummonItem);
        _upgradeBtn.SetActive(isUpgradeAble);

        _equipBtn.Setup(!equipItem);
        _summonBtn.Setup(!isSummonItem);
        _upgradeBtn.Setup(isUpgradeAble);

        SetNotice(isSummonItem, _selectSkinInfo._tableInfo, _selectSkinInfo._tableInfo._table.Weapon_Skin_Idx);

        _btnBlank.SetActive(isDefaultWeapon);
    }

    private void SetNotice(bool isSummon, DataForm.Weapon_Skin_Table data, int skinIdx)
    {
        // An owned skin uses the upgrade notice, and an unowned one uses the summon notice. Only
        // the chosen notice is switched.
        GameObject notice = isSummon ? _upgradeNotice : _summonNotice;

        BLUtils.SetGameObjectActive(notice, UIContentChecker.CanWeaponSkinSummonWithUpgradeAble(data, true, true));
    }

    private void FirstItemClick()
    {
        // The first equipped entry is selected. If none is equipped, _selectSkinInfo keeps its
        // earlier value.
        foreach(var item in _gridItemList)
        {
            if (item._weaponSkinInfoData._packetInfo.skin_use == 1)
            {
                _selectSkinInfo = item._weaponSkinInfoData;

                SelectSkin(item._weaponSkinInfoData);
                FoucsSelectedItem();
                break;
            }
        }

        if (_selectSkinInfo != null)
        {
            SetBtns(_selectSkinInfo._packetInfo);
        }
    }

    private void SelectSkin(UIDataModel.WeaponSkinInfo info)
    {
        if(info == null || info._tableInfo == null)
        {
            return;
        }
        // Matching is by Weapon_Skin_Idx, so data from an earlier grid build still finds its new
        // item.
        foreach (var item in _gridItemList)
        {
            if(item._weaponSkinInfoData._tableInfo._table.Weapon_Skin_Idx == info._tableInfo._table.Weapon_Skin_Idx)
            {
                item.Select(true);
                _selectSkinInfo = item._weaponSkinInfoData;
                SetBtns(_selectSkinInfo._packetInfo);
            }
            else
            {
                item.Select(false);
            }
        }
    }

    private void CreateWeaponGrid()
    {
       
        // DestroyImmediate removes the old items at once, so Reposition below lays out only the
        // new ones.
        if(_gridItemList != null && _gridItemList.Count > 0)
        {
            for(int i=0; i< _gridItemList.Count; i++)
            {
                DestroyImmediate(_gridItemList[i].gameObject);
            }
            _gridItemList.Clear();
        }

        List<DataForm.Weapon_Skin_Table> skinTable = GameData.GetTable<DataTable.Weapon_Skin_Table>().GetSkinList(_HeroData._heroInfo.hero_seq);
        List<UIDataModel.WeaponSkinInfo> skinList = new List<UIDataModel.WeaponSkinInfo>();
        skinTable.ForEach(obj => 
        {
            var packetData = QueryData._HeroInfo.GetWeaponSkinInfo(obj._table.Weapon_Skin_Idx);
            UIDataModel.WeaponSkinInfo info = new UIDataModel.WeaponSkinInfo();
            info._tableInfo = obj;
            // An unowned skin gets a new HeroWeaponSkinList, so sorting and buttons can read
            // skin_use, skin_idx and skin_level without null checks.
            info._packetInfo = packetData != null ? packetData : new HeroWeaponSkinList();
            info._isSelect = false;
            skinList.Add(info);
        });

        // in use => summonable => upgradable => level => idx
        var sortList = skinList.OrderByDescending(o => o._packetInfo.skin_use)
            .ThenByDescending(o => UIContentChecker.CanWeaponSkinSummonWithUpgradeAble(o._tableInfo, true, true) && o._packetInfo.skin_idx == 0)
            .ThenByDescending(o => UIContentChecker.CanWeaponSkinSummonWithUpgradeAble(o._tableInfo, true, true) && o._packetInfo.skin_idx > 0)
            .ThenByDescending(o => o._packetInfo.skin_level)
            .ThenBy(o => o._tableInfo._table.Weapon_Skin_Idx).ToList();
           
        // Each sorted entry clones the _gridItem template under the grid and registers OnClickSkin
        // as its click handler.
        sortList.ForEach(o => 
        {
            var temp = BLUtils.CopyGameObjectWithParent(_gridItem, _skinGrid.gameObject);
            var con = temp.GetComponent<UIDataModel.WeapoinSkinListItem>();
            con.SetUIData(o, OnClickSkin);
            _gridItemList.Add(con);
        });

        _skinGrid.Reposition();
    }

    private void CreateWeaponBuffGrid()
    {
        ArrayList data = new ArrayList();
        List<Model.Weapon_Skin_Buff> buffTable = GameData.GetTable<DataTable.Weapon_Skin_Buff>().GetBuffList(_HeroData._heroInfo.hero_seq);

        buffTable.ForEach(obj => 
        {
            UIDataModel.WeaponSkinBuffInfo tempInfo = new UIDataModel.WeaponSkinBuffInfo();
            tempInfo._table = obj;
            tempInfo._packetInfo = QueryData._HeroInfo.GetWeaponSkinBuffInfo(_HeroData._heroInfo.hero_no, obj.Total_Weapon_Grade);
            // Every buff entry gets the same current star total, used to compare against its
            // Total_Weapon_Grade.
            tempInfo._totalStarCount = TotalStarCount();

            data.Add(tempInfo);
        });

        _buffGrid.SetData(data);
    }

    private void CreateConfirmPopup(bool isSummon)
    {
        // The next level is computed as in Skin_ConfirmPopup. A missing row means the skin is
        // already at max level.
        Model.Weapon_Skin_Upgrade_Cost levelUpTable = GameData.GetTable<DataTable.Weapon_Skin_Upgrade_Cost>().GetCurrentLevelUpInfo(_selectSkinInfo._packetInfo.skin_idx != 0 ? _selectSkinInfo._packetInfo.skin_level + 1 : 1);
        if(levelUpTable == null)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Weapon_Skin_Star_Max_Noti"));
            return;
        }

        var havePacketData = QueryData._HeroInfo.GetItemData(_selectSkinInfo._tableInfo._table.Material_Item_Idx);
        int cnt = havePacketData != null ? havePacketData.item_count : 0;

       
        // An owned skin at level 0 is blocked here with its own message.
        if (_selectSkinInfo._packetInfo.skin_idx != 0 && _selectSkinInfo._packetInfo.skin_level == 0)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("weapon_skin_base_weapon_info"));
            return;
        }

        // Shards are counted from the skin's Material_Item_Idx item, with 0 when none is owned.
        // Needing 10 while holding 7 stops here.
        if(levelUpTable.Need_Shard > cnt)
        {

           
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Weapon_Skin_Upgrade_Shard_Lack"));
            return;
        }

        var temp = BLUtils.CreateGameObjectWithParent(UIManager._Instance._parentPopUI, ConstValues.ResName._resPopWeaponSkinConfirmPop);
        var con = temp.GetComponent<Skin_ConfirmPopup>();
        con.Setup(_selectSkinInfo._tableInfo, isSummon, CallBack);
    }

    private void CreateUpgradeSuccessPopup(int beforeGrade)
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.LevelUp, 1f);

        var temp = BLUtils.CreateGameObjectWithParent(UIManager._Instance._parentPopUI, ConstValues.ResName._resPopWeaponSkinUpgradeSuccessPop);
        var con = temp.GetComponent<Skin_UpgradeSuccessPopup>();
        con.Setup(_selectSkinInfo._tableInfo, beforeGrade);
    }

    private void CreateWeaponSummonPopup(int skinIdx)
    {
        var temp = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopWeaponSkinSummonPop);
        var con = temp.GetComponent<WeaponSkinSummonPop>();
        con.Setup(_HeroData, skinIdx);
    }

    void BuffCallBack(int buffGrade)
    {
        // When the server succeeds, the page refreshes, then the clicked buff item gets its new
        // record and plays its open effect.
        ServerControl._RealServer.HeroWeaponSkinBuffOpen(_HeroData._heroInfo.hero_no, buffGrade, (string result) =>
        {
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.SuccessGearImProve, 1f);

            if (_refreshUICallBack != null)
            {
                _refreshUICallBack(false);
            }

            UIDataModel.WeaponSkinBuffInfo info = _selectBuffSc.GetInfo();
            info._packetInfo = QueryData._HeroInfo.GetWeaponSkinBuffInfo(_HeroData._heroInfo.hero_no, buffGrade);
            _selectBuffSc.OpenEff();
        });
    }

    void CallBack(bool isSummon)
    {
        // The index is captured before the request because the reply handler rebuilds
        // _selectSkinInfo.
        int selectSkinIdx = _selectSkinInfo._tableInfo._table.Weapon_Skin_Idx;
        if (isSummon)
        {
            ServerControl._RealServer.HeroWeaponSkinSummon(_HeroData._heroInfo.hero_no, _selectSkinInfo._tableInfo._table.Weapon_Skin_Idx, (string result) =>
            {
                CreateWeaponSummonPopup(selectSkinIdx);
                SendPacketAfterProcess();
            });

        }
        else
        {
            // The level is captured before the upgrade, since SendPacketAfterProcess replaces
            // _packetInfo with the upgraded record.
            int beforeGrade = _selectSkinInfo._packetInfo.skin_level;


            ServerControl._RealServer.HeroWeaponSkinUpgrade(_HeroData._heroInfo.hero_no, _selectSkinInfo._packetInfo.skin_idx, (string result) =>
            {
                CreateUpgradeSuccessPopup(beforeGrade);
                SendPacketAfterProcess();
            });
        }
    }

    /// <summary>
    /// Runs after a summon or upgrade succeeds. The selected record is refreshed before the grid is
    /// rebuilt so that SetBtns sees the new state. SelectSkin then points the selection at the
    /// rebuilt item.
    /// </summary>
    void SendPacketAfterProcess()
    {
        UIManager._Instance.UpdateTopMenu();
        if (_refreshUICallBack != null)
        {
            _refreshUICallBack(false);
        }

        CreateWeaponBuffGrid();
        var newSkinInfo = QueryData._HeroInfo.GetWeaponSkinInfo(_selectSkinInfo._tableInfo._table.Weapon_Skin_Idx);
        _selectSkinInfo._packetInfo = newSkinInfo;
        CreateWeaponGrid();
        SetBtns(_selectSkinInfo._packetInfo);
        SetTotalCount();

        SelectSkin(_selectSkinInfo);
        FoucsSelectedItem();
    }

    void FoucsSelectedItem()
    {
        var item = _gridItemList.Find(o => o._weaponSkinInfoData._tableInfo._table.Weapon_Skin_Idx == _selectSkinInfo._tableInfo._table.Weapon_Skin_Idx);
        // UITargetTo is aimed at the grid item whose Weapon_Skin_Idx matches the selection.
        _targetTo.targetObject = item.gameObject;
    }


    void OnClickSkin(UIDataModel.WeapoinSkinListItem clickInfo)
    {

        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Menu_Select, 1f);

        _gridItemList.ForEach(o => o.Select(false));

        _selectSkinInfo = clickInfo._weaponSkinInfoData;
        clickInfo.Select(true);
        SetBtns(_selectSkinInfo._packetInfo);

        // The skin's Weapon_Skin_Idx is used as the spine skin index for the preview.
        SetHeroSpine(false, _selectSkinInfo._tableInfo._table.Weapon_Skin_Idx);

    }

    void OnClickBuff(GameObject obj)
    {
        int totalCount = TotalStarCount();

        UIDataModel.Weapon_SkinBuffListItem buffSc = obj.GetComponent<UIDataModel.Weapon_SkinBuffListItem>();
        UIDataModel.WeaponSkinBuffInfo info = buffSc.GetInfo();

        _selectBuffSc = buffSc;
        // There are three cases. Too few stars shows a message, an already-opened buff does
        // nothing, and otherwise an open request is sent. A grade of 10 with 8 stars only shows
        // the message.
        if (info._table.Total_Weapon_Grade > totalCount)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Weapon_Skin_Buff_Need_Star"));
        }
        else if (info._packetInfo != null)
        {

        }
        else if (info._table.Total_Weapon_Grade <= totalCount && info._packetInfo == null)
        {
            BuffCallBack(info._table.Total_Weapon_Grade);
        }

    }

    public void OnClickSummon()
    {
        CreateConfirmPopup(true);
    }

    public void OnClickUpgrade()
    {
        CreateConfirmPopup(false);
    }

    public void OnClickEquip()
    {
        // Unowned skins and the skin already in use are rejected before any request is sent.
        if (_selectSkinInfo._packetInfo.skin_idx == 0)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Weapon_Skin_Not_Summon"));
            return;
        }

        if(_selectSkinInfo._packetInfo.skin_use == 1)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("in_use_weapon_skin_info"));
            return;
        }

        // On success the page rebuilds the grid and redraws the spine with the equipped skin. If
        // this hero is the lobby's delegate hero, the lobby unit is changed too.
        ServerControl._RealServer.HeroWeaponSkinEquip(_HeroData._heroInfo.hero_no, _selectSkinInfo._packetInfo.skin_idx, (string result) =>
        {
            CreateWeaponGrid();
            SetHeroSpine(true, 0);
            SetBtns(_selectSkinInfo._packetInfo);
            FoucsSelectedItem();

            if (QueryData._HeroInfo._MemberInfo.delegate_hero_idx == _HeroData._heroInfo.hero_seq)
            {
                UIManager._Instance.ChangeLobbyUnit();
            }

            SelectSkin(_selectSkinInfo);
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Weapon_Skin_Change_Noti", "<>Weapon_Skin_name<>", _selectSkinInfo._tableInfo.SkinName));
        });
    }

    public void OnClickWeaponPieceShop()
    {
        // RefreshUI is passed as the callback, so the page redraws after the shop.
        UIManager._Instance.CreateWeaponPieceShop(_HeroData._heroInfo.hero_seq, _selectSkinInfo._packetInfo.skin_idx, RefreshUI);
    }

}
