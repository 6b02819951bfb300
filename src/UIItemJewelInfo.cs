/*
 * Shows only the jewel slots that hold a jewel.
 */
using UnityEngine;
using System.Collections.Generic;
using PacketModel;

public class UIItemJewelInfo : MonoBehaviour 
{
	public List<GameObject> _jewelSlotList;

	public void SetJewelSlot(List<HeroEquipJewelList> jewelInfoList)
	{
        // Every slot is hidden first, so slots filled by an earlier call do not stay lit.
        _jewelSlotList.ForEach(delegate(GameObject o) { o.SetActive(false); });
		for(int i = 0; i<jewelInfoList.Count; ++i)
		{           
			// A jewel_idx of 0 marks an empty slot, which stays hidden.
			if(jewelInfoList[i].jewel_idx == 0)
			{
				continue;
			}
            // slot_no is 1-based, so slot 1 maps to list index 0.
            _jewelSlotList[jewelInfoList[i].slot_no-1].SetActive(true);
        }
	}
}
