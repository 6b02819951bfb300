/*
 * Builds the guild emblem editor from three selectable grids, for background, mark and color. The
 * grids are filled once from the Guild_Emblem table, and each cell is kept per element in
 * _createList. A click highlights only that index within its element and pushes it to the
 * GuildEmblem preview, while the random pick and SetSelectedGridItemWithPreViewSetup set all three
 * elements at once. Init must run first, since those methods index _createList by element.
 * IsSameEmblem and GetEmblem read the preview's data model back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildEmblemCreateBase : MonoBehaviour
{
    [Serializable]
    public class GridModel
    {
        public eEmblemElement _gridType;

        public UIGrid _grid;

        public GameObject _element;
    }

    public GuildEmblem _emblemPreview;

    public GameObject _costTypeGold;

    public GameObject _costTypeJam;

    public UILabel _guildCreateCost;

    public List<GridModel> _gridList;

    /// <summary>
    /// Filled only by CreateGrid; a key appears only once the table yields at least one positive
    /// index for that element.
    /// </summary>
    private Dictionary<eEmblemElement, List<GuildCreateSelectModel>> _createList = new Dictionary<eEmblemElement, List<GuildCreateSelectModel>>();

    public void Init()
    {
        foreach (KeyValuePair<eEmblemElement, List<GuildCreateSelectModel>> create in _createList)
        {
            create.Value.ForEach(delegate(GuildCreateSelectModel child)
            {
                child.SetSelected(false);
            });
        }
        _emblemPreview.SetEmpty();
        // Grids are built on the first Init only; later calls just clear the highlights and empty
        // the preview, so cells are not copied twice.
        if (_createList.Count == 0)
        {
            CreateGrid(eEmblemElement.bg);
            CreateGrid(eEmblemElement.mark);
            CreateGrid(eEmblemElement.color);
        }
    }

    public bool IsSameEmblem()
    {
        // True only when all three preview indices equal the current guild's color, emblem and
        // background indices.
        return _emblemPreview._dataModel[eEmblemElement.color] == QueryData._Guild._guildInfo.color_idx && _emblemPreview._dataModel[eEmblemElement.mark] == QueryData._Guild._guildInfo.emblem_idx && _emblemPreview._dataModel[eEmblemElement.bg] == QueryData._Guild._guildInfo.bg_idx;
    }

    public Dictionary<eEmblemElement, int> GetEmblem()
    {
        return _emblemPreview._dataModel;
    }

    public void OnClickCreatRandomEmblem()
    {
        List<Model.Guild_Emblem> list = GameData.GetTable<DataTable.Guild_Emblem>().GetList();
        // Rows whose Color_Idx is 0 are left out of the color pick, while mark and background are
        // drawn from every row.
        List<Model.Guild_Emblem> list2 = list.FindAll((Model.Guild_Emblem o) => o.Color_Idx != 0);
        int colorIdx = list2[BLUtils._Random.Next(0, list2.Count - 1)].Color_Idx;
        int markIdx = list[BLUtils._Random.Next(0, list.Count - 1)].Emblem_Idx;
        int bgIdx = list[BLUtils._Random.Next(0, list.Count - 1)].Bg_Idx;
        SetSelectedGridItemWithPreViewSetup(colorIdx, markIdx, bgIdx);
    }

    public void SetSelectedGridItemWithPreViewSetup(int colorIdx, int markIdx, int bgIdx)
    {
        _createList[eEmblemElement.bg].ForEach(delegate(GuildCreateSelectModel child)
        {
            // Each list selects only cells whose index equals the requested one, so an index with
            // no cell leaves that element unhighlighted while the preview still receives it.
            child.SetSelected(child._index == bgIdx);
        });
        _createList[eEmblemElement.color].ForEach(delegate(GuildCreateSelectModel child)
        {
            child.SetSelected(child._index == colorIdx);
        });
        _createList[eEmblemElement.mark].ForEach(delegate(GuildCreateSelectModel child)
        {
            child.SetSelected(child._index == markIdx);
        });
        _emblemPreview.SetEmblem(colorIdx, markIdx, bgIdx);
    }

    public void SetGuildCrateCost(eGuildRulesType type, eGuildRulesType cost)
    {
        // The rule value for type is compared with 9020 to choose the cost icon: gold when equal,
        // the other icon otherwise; the cost rule value is then shown with comma grouping.
        bool flag = 9020 == (int)GameData.GetTable<DataTable.Guild_Rules>().GetValue(type);
        _costTypeGold.SetActive(flag);
        _costTypeJam.SetActive(!flag);
        _guildCreateCost.text = BLUtils.SetCommaString((int)GameData.GetTable<DataTable.Guild_Rules>().GetValue(cost));
    }

    private void CreateGrid(eEmblemElement type)
    {
        GridModel gridModel = _gridList.Find((GridModel o) => o._gridType == type);
        DataTable.Guild_Emblem table = GameData.GetTable<DataTable.Guild_Emblem>();
        List<Model.Guild_Emblem> list = GameData.GetTable<DataTable.Guild_Emblem>().GetList();
        foreach (Model.Guild_Emblem item in list)
        {
            int index = table.GetIndex(item, type);
            // GetIndex gives this row's index for the element; zero or negative means this row
            // adds no cell.
            if (index > 0)
            {
                GameObject gameObject = BLUtils.CopyGameObjectWithParent(gridModel._element, gridModel._grid.gameObject);
                GuildCreateSelectModel component = gameObject.GetComponent<GuildCreateSelectModel>();
                // Each cell reports clicks back through OnClickSelected with its own element and
                // index.
                component.Setup(gridModel._gridType, index, OnClickSelected);
                if (!_createList.ContainsKey(type))
                {
                    _createList.Add(type, new List<GuildCreateSelectModel>());
                }
                _createList[type].Add(component);
            }
        }
        // Lays out the newly copied children once all of them are added.
        gridModel._grid.Reposition();
    }

    private void OnClickSelected(GuildCreateSelectModel target)
    {
        _createList[target._emblemType].ForEach(delegate(GuildCreateSelectModel child)
        {
            child.SetSelected(target._index == child._index);
        });
        UpdatePreView(target._emblemType, target._index);
    }

    private void UpdatePreView(eEmblemElement type, int index)
    {
        _emblemPreview.SetEmblem(type, index);
    }
}
