using UnityEngine;
using UnityEngine.UI;

using DataForm;

public class JewelSlotInfo
{
    /// <summary>
    /// Slot position from 1 to 6, taken from the column the slot was read from.
    /// </summary>
    public int _slotNumber;
    public int _slotJewelTypeIdx; //이 슬롯에 어떤 루비가 장착 되는지. 
    public int _slotOpenLv;
}
