/// <summary>
/// Holds one crest table row, its shop entry and equip data for a grid item.
/// </summary>
public class ShopRuneInfo
{
    public DataForm.CrestBase _table;
    public PacketModel.ShopRuneList _shopInfo;
    public bool _isRunePageEquip;
    public int _runePageEquipCount;
}
