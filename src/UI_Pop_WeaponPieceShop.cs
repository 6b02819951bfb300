/*
 * Shows a popup that lists weapon-skin material offers for one hero and buys them with guild
 * coins. Setup registers the Android back key, stores the hero index and the purchase callback,
 * shows the current guild coins and fills the grid. The grid holds the hero's skin rows that
 * IsShowWeaponSkin allows. Clicking a cell reads the row stored in that cell's
 * UI_Element_WeaponPieceShop. Event skins are refused with a message. Other skins go through a
 * store confirm dialog, a coin check and a server purchase, and its reply refreshes the top menu
 * and the coin label, plays a sound and calls the callback.
 */
using DataForm;
using Model;
using Network;
using System;
using System.Collections.Generic;
using System.Collections;
using UIDataModel;
using UnityEngine;

public class UI_Pop_WeaponPieceShop : UIBaseModel
{
    public UIBaseGrid _baseGrid;
    public UILabel _guildPointLabel;

    private int _heroIdx;
    private System.Action _clickCallBack;

    public override void Exit()
    {
        Destroy(gameObject);
    }

    public void Setup(int heroIdx, int skinIdx, System.Action clickCallBack)
    {
        // This registration is removed again in OnCloseCallBack.
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnCloseCallBack);
        _clickCallBack = clickCallBack;
        _heroIdx = heroIdx;
        SetGuildPoint();
        SetGridData();        
    }

    private void SetGridData()
    {
        // The click handler is set before the grid is built, so every created cell routes clicks
        // to OnClickBuyItem.
        _baseGrid._onClickActionGameObject = OnClickBuyItem;
        
        CreateGrid();
    }

    private void CreateGrid()
    {
        var itemList = new ArrayList();
        var tableList = GetTableList();
        var skinTable = GetSkinTable();

        // A null list from GetSkinList gives an empty grid.
        if (tableList != null)
        {
            foreach (var skin in tableList)
            {
                if (skinTable.IsShowWeaponSkin(skin._table.Weapon_Skin_Type) == false)
                    continue;

                itemList.Add(skin);
            }
        }

        _baseGrid.SetData(itemList);
    }

    private List<DataForm.Weapon_Skin_Table> GetTableList()
    {
        return GameData.GetTable<DataTable.Weapon_Skin_Table>().GetSkinList(_heroIdx);
    }

    private DataTable.Weapon_Skin_Table GetSkinTable()
    {
        return GameData.GetTable<DataTable.Weapon_Skin_Table>();
    }


    private void OnClickBuyItem(GameObject obj)
    {
        // The clicked object must carry the cell component, whose _data was set when the grid
        // filled it.
        var data = obj.GetComponent<UI_Element_WeaponPieceShop>();
        var tableData = data._data._table;
        var _itemHeader = DataForm.ItemHeader.GetItemHeader(tableData.Material_Item_Idx);
        var skinTable = GetSkinTable();

        // Event skins cannot be bought here; the same check shows the guild lock on the cell.
        if (skinTable.IsEventWeaponSkin(tableData.Weapon_Skin_Type))
        {
            string str = DataString.GetUIString("Costume_Piece_Buy_Popup_Impossible");
            BLUtils.CreateDialoguePopInstance(str);
            return;
        }

        BLUtils.CreateDialoguePopStoreItem(
            UIPopup.ePopLayer.Layer_2,
            DataString.GetUIString("ui_item_buy"),
            DataString.GetUIString("ui_item_buy_message"),
            $"{_itemHeader._Item_Name}x{tableData.Sell_Count}",
            tableData.Sell_Money_Type,
            tableData.Sell_Cost,
            DataString.GetUIString("common_pop_button_ok_button"),
            DataString.GetUIString("common_pop_button_cancel_button"),
            (bool isOk)=>
            {
                if (isOk)
                    BuyConfirm(tableData);
            }
        );
    }

    private void BuyConfirm(Model.Weapon_Skin_Table table)
    {
        // Coins are compared with Sell_Cost directly. With 300 coins and a cost of 500, the player
        // is asked whether to leave. Accepting closes this popup before entering the guild.
        if (QueryData._HeroInfo._MemberInfo.guild_coin < table.Sell_Cost)
        {
            BLUtils.CreateDialoguePopQuestion(DataString.GetUIString("Costume_Piece_Buy_Popup_warring"), 
                (isOk) => 
                {
                    if(isOk)
                    {
                        OnCloseCallBack();
                        UIManager._Instance.EnterGuild();
                    }
                });
            return;
        }

        // The purchase request carries only the skin index; the cost check above happens only on
        // this side.
        ServerControl._RealServer.ShopWeaponSkinBuy(table.Weapon_Skin_Idx, (string result) =>
        {
            UIManager._Instance.UpdateTopMenu();
            // The coin label is read again after the purchase so it shows the reduced balance.
            SetGuildPoint();
            PlayBuySound();

            if (_clickCallBack != null)
                _clickCallBack();
        });
    }

    private void SetGuildPoint()
    {
        _guildPointLabel.text = BLUtils.SetCommaString(QueryData._HeroInfo._MemberInfo.guild_coin);
    }
    #region
    private void PlayBuySound()
    {
        var rand = BLUtils._Random.Next(70003, 70004);

        SingletonMono<BLAudioPlayer>.Instance.PlaySound(
            rand,
            1f,
            false);
    }
    #endregion

    /// <summary>
    /// The back-key handler is removed before the popup closes, so it is not left registered after
    /// this popup is gone.
    /// </summary>
    public void OnCloseCallBack()
    {
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnCloseCallBack);

        BtnPopUpBack();
    }
}
