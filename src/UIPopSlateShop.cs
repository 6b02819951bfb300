/*
 * Crest shop list filtered by three tab groups: type, stat and grade. Setup resets the filters to
 * All, All and Grade1, selects the first tab of each group, hooks grid clicks and builds the list.
 * Each tab change updates one filter and rebuilds the whole grid. SetData asks the crest table for
 * matching crests, keeps only those that have a shop entry, and wraps each one with equip data in
 * a ShopRuneInfo. Clicking an item opens the buy popup for its info; the header shows hr_point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIPopSlateShop : UIBaseModel
{
    public UITabButton_Control _crestTypeTab;
    public UITabButton_Control _crestStatusTab;
    public UITabButton_Control _crestGradeTab;

    public UIBaseGrid _grid;
    public UILabel _heroCoin;

    public enum eStoreCrestType
    {
        All,
        Fate,
        Training,
        Ordeal,
    }

    public enum eStoreCrestStatus
    {
        All,
        Hp,
        PAtk,
        PDef,
        MAtk,
        MDef,
        Skill,
    }

    public enum eStoreCrestGrade
    {
        Grade1,
        Grade2,
        Grade3,
        Grade4,
        Grade5,
    }

    eStoreCrestType _curType;
    eStoreCrestStatus _curStatus;
    eStoreCrestGrade _curGrade;


    public override void RefreshUI()
    {
        _grid.RefreshUI();
        SetHeroCoin(QueryData._HeroInfo._MemberInfo.hr_point);
    }

    public void Setup()
    {
        SetStoreTap();
        InitGrid();
        SetData();
        SetHeroCoin(QueryData._HeroInfo._MemberInfo.hr_point);
    }

    void SetStoreTap()
    {
        _crestTypeTab.Setup(TypeTabChange);
        _crestStatusTab.Setup(StatusTabChange);
        _crestGradeTab.Setup(GradeTabChange);

        // These defaults match tab index 0, which SetTabObj selects below.
        _curType = eStoreCrestType.All;
        _curStatus = eStoreCrestStatus.All;
        _curGrade = eStoreCrestGrade.Grade1;
        SetTabObj(_crestTypeTab, 0);
        SetTabObj(_crestStatusTab, 0);
        SetTabObj(_crestGradeTab, 0);
    }

    void InitGrid()
    {
        // Adds ClickItem to the grid's click delegate.
        _grid._onClickActionGameObject += ClickItem;
    }

    public void SetHeroCoin(int coin)
    {
        BLUtils.SetLabelText(_heroCoin, BLUtils.SetCommaString(coin));
    }

    void SetData()
    {
        ArrayList TotalDataArr = new ArrayList();

        // Type and stat are passed as their enum ints, with All as 0; grade is zero-based and
        // passed plus one, so Grade1 gives 1 and Grade5 gives 5.
        List<DataForm.CrestBase> dataList = GameData.GetTable<DataTable.CrestBase>().FindDatas((int)_curType, (int)_curStatus, (int)_curGrade + 1);
        foreach (var data in dataList)
        {
            PacketModel.ShopRuneList shopRuneInfo = QueryData._CrestInfo.FindShopRuneInfo(data._table.Crest_Idx);
            // Crests without a shop entry are skipped.
            if (shopRuneInfo == null) continue;

            ShopRuneInfo dataInfo = new ShopRuneInfo();
            dataInfo._table = data;
            dataInfo._shopInfo = shopRuneInfo;
            dataInfo._isRunePageEquip = QueryData._CrestInfo.IsRuneMasteryEquip(data._table.Crest_Idx);
            dataInfo._runePageEquipCount = QueryData._CrestInfo.RuneMasteryEqupCount(data._table.Crest_Idx);
            TotalDataArr.Add(dataInfo);
        }
        // The grid gets the whole new list on every filter change.
        _grid.SetData(TotalDataArr);
    }

    void ClickItem(GameObject obj)
    {
        UIDataModel.UIStoreRuneListObject storeObj = obj.GetComponent<UIDataModel.UIStoreRuneListObject>();
        ShopRuneInfo info = storeObj.GetInfo();

        UIManager._Instance.CreateShopRuneBuy(info);
    }

    //Tab Button
    void SetTabObj(UITabButton_Control control, int startTabIndex)
    {
        // Shows every tab, enables only startTabIndex and gives tab i the unique index i; the
        // change handlers cast that index straight to their enums, so tab order must match enum
        // order.
        List<UITabButton> listTabObj = control.GetTabObjects();
        for (int i = 0; i < listTabObj.Count; i++)
        {
            listTabObj[i].Show();
            if (i == startTabIndex)
            {
                listTabObj[i].EnableTab();
            }
            else
            {
                listTabObj[i].DisableTab();
            }
            listTabObj[i].SetUniqueIndex(i);
        }
    }

    void TypeTabChange(UITabButton sc)
    {
        _curType = (eStoreCrestType)sc.GetUniqueIndex();
        SetData();
    }

    void StatusTabChange(UITabButton sc)
    {
        // Tab index 2 in the stat group, for example, becomes PAtk.
        _curStatus = (eStoreCrestStatus)sc.GetUniqueIndex();
        SetData();
    }

    void GradeTabChange(UITabButton sc)
    {
        _curGrade = (eStoreCrestGrade)sc.GetUniqueIndex();
        SetData();
    }

    public void OnClickNormalStore()
    {
        // The normal store popup opens only after ShopDefaultList replies.
        Network.ServerControl._RealServer.ShopDefaultList(1, result =>
        {
            UIManager._Instance.CreateStorePopup(eStoreType.Normal, eStoreCategory.General, () => { }, null);
        });
    }

    public void OnClickSellAll()
    {
        UIManager._Instance.CreateRuneInven();
    }

    public void OnClickRuneBatch()
    {
        // This shop is hidden when the slate crest popup calls back.
        UIManager._Instance.CreateSlateCrest(obj =>
        {
            Hide();
        });
    }
}
