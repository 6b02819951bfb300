/*
 * Lets the player pick one of a dungeon's selectable options. SetUp loads the select rows for a
 * daily index and fills one icon and label per row with the element of the row it opens, then
 * registers Exit with the back key. A button click passes the chosen row's Open_Daily_Idx to the
 * callback. Exit also unregisters the back key and destroys the popup.
 */
using System;
using System.Collections.Generic;
using DataForm;
using UnityEngine;
using DataTable;
using Daily_Base = DataTable.Daily_Base;

public class UI_Pop_DailyDungeonProperty : UIBaseModel
{
    public UISprite[] icons;
    public UILabel[] labels;

    private int _dailyIdx;
    private Action<int> _onClick;
    private readonly List<int> _dayIdxs = new List<int>();
    private List<Model.Daily_Select_Table> _selectList;
    
    public void SetUp(int dailyIdx, Action<int> OnClick)
    {
        _onClick = OnClick;
        
        var dailyTable = GameData.GetTable<Daily_Base>();
        _dailyIdx = dailyIdx;

        _dayIdxs.Clear();
        _selectList = GameData.GetTable<Daily_Select_Table>().GetSelectList(_dailyIdx);
        
        var count = 0;
        // Row k fills icons[k] and labels[k], so the arrays need at least as many entries as there
        // are rows.
        _selectList.ForEach(obj =>
        {
            Model.Daily_Base model = dailyTable.FindToDailyIdx(obj.Open_Daily_Idx);
            // Day indices are kept in row order, parallel to _selectList.
            _dayIdxs.Add(model.Day_Idx);

            BLUtils.SetupElementSpr(icons[count], (eUnitElement) model.Element_Idx);
            labels[count].text = BLUtils.GetElementString((eUnitElement) model.Element_Idx);

            count++;
        });
        
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Exit);
    }

    public void OnClick(string objName)
    {
        var array = objName.Split('_');

        // The row position is read after the first underscore. For example, a name ending in "_2"
        // picks _selectList[2], the third row.
        var getbtnNum = Convert.ToInt32(array[1]);
        _onClick?.Invoke(_selectList[getbtnNum].Open_Daily_Idx);
    }

    public override void Exit()
    {
        base.Exit();
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Exit);
        if (gameObject == null)
            return;

        Destroy(gameObject);
    }
}
