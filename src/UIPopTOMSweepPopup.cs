/*
 * Shows tower of march sweep results. Setup takes the tower rows from the daily table, sorts them
 * by battle mode type, and passes them to the grid as an ArrayList.
 */
using System;
using UnityEngine;

/// <summary>
/// 달의 신전 소탕 결과 페이지
/// </summary>
public class UIPopTOMSweepPopup : UIBaseModel
{
    public UIBaseGrid _grid;

    public void Setup()
    {
        var modelList = new System.Collections.ArrayList();
        var infoList = GameData.GetTable<DataTable.Daily_Base>().GetTowerOfMarchList();
        // Descending order. For example, x=3 and y=1 give -1, so x comes first, and equal values
        // give 0.
        infoList.Sort((xobj, yobj) => xobj.Battle_Mode_Type_Idx >= yobj.Battle_Mode_Type_Idx //Battle_Mode_Type 으로 정렬 한다
                ? xobj.Battle_Mode_Type_Idx <= yobj.Battle_Mode_Type_Idx
                    ? 0
                    : -1
                : 1);

        foreach (var item in infoList)
        {
            modelList.Add(item);
        }
       _grid.SetData(modelList);
    }

    public void OnClickClose()
    {
        BtnPopUpBack();
    }
}
