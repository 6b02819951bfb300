/*
 * Fills one result panel for a gacha drop: it resolves the item header, then shows either the hero
 * block (stars and name) or the item block (name and description), toggling the two objects so
 * exactly one is visible.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 여러마리 뽑기 takeOne.기본 타입은 이미지
/// </summary>
public class UIGachaResultModel : MonoBehaviour
{
    public GameObject       _itemObj;

    public UILabel          _itemName;
    public UILabel          _itemDesc;

    public GameObject       _heroObj;
    public UILabel          _heroName;

    public List<GameObject> _starCount;

    public void SetResutItem(PacketModel.GachaDropItem dropItem)
    {
        // A positive change_item_index replaces the drop's item_index; for example change 0 with
        // item 1203 resolves 1203, while change 57 resolves 57.
        DataForm.ItemHeader item = DataForm.ItemHeader.GetItemHeader(dropItem.change_item_index <= 0 ? dropItem.item_index : dropItem.change_item_index);
        bool isHeroCard = item.IsCompleteInvenHeroSoul();

        _itemObj.SetActive(isHeroCard == false);
        _heroObj.SetActive(isHeroCard == true);

        if (isHeroCard == true)
        {
            DataForm.ItemEtcMaterial data = item as DataForm.ItemEtcMaterial;
            BLUtils.SetStarGrade(_starCount, data.Star_Idx);
            _heroName.text = item._Item_Name;
        }
        else
        {
            if (item.IsCrest())
            {
                _itemName.text = item._Item_Name;
                // Crest descriptions come from the CrestBase table by item index, not from
                // _Item_Explain.
                _itemDesc.text = GameData.GetTable<DataTable.CrestBase>().GetCrestInfoString(item._item_Idx);
            }
            else
            {
                _itemName.text = item._Item_Name;
                _itemDesc.text = item._Item_Explain;
            }
        }
    }
}
