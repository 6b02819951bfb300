using UnityEngine;

/// <summary>
/// One selectable map entry. Set stores the index and the click callback, then sets the toggle, the
/// name and the thumbnail. Map index 0 is handled on its own: its name comes from a mode-name
/// lookup and its sprite is left unchanged.
/// </summary>
public class PVPSelectMapIndex : MonoBehaviour
{
    public int _MapIndex { get; set; }
    public UIButtonToogle _toogleBtn;
    public UILabel _mapName;
    public UISprite _spr;
    System.Action<PVPSelectMapIndex> _callback;

    public void Set(int mapIndex, bool isOn, System.Action<PVPSelectMapIndex> onClick = null)
    {
        _callback = onClick;
        _MapIndex = mapIndex;
        SetToogle(isOn);
        SetMapName(mapIndex);
        SetMapSprite(mapIndex);
    }

    void SetMapName(int mapIndex)
    {
        // Any other index takes its resource name from the map table and resolves it as a UI
        // string.
        string mapName = mapIndex == 0 ? BLUtils.GetPVPModeName(653) : DataString.GetUIString(GameData.GetTable<DataTable.Pvp_MapInfo>().FindMapResourceName(mapIndex));
        BLUtils.SetLabelText(_mapName, mapName);
    }

    void SetMapSprite(int mapIndex)
    {
        if (mapIndex == 0)
            return;

        var mapInfo = GameData.GetTable<DataTable.Pvp_MapInfo>().GetData(mapIndex);
        BLUtils.NGUISpriteChange(_spr, mapInfo.Map_Thumbnail);
    }

    public void SetToogle(bool isActive)
    {
        _toogleBtn.Setup(isActive);
    }

    public void OnClick()
    {
        if(_callback != null)
        {
            _callback(this);
        }
    }
}
