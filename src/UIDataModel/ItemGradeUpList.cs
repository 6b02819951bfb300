/*
 * Grid row for one gear item: it shows the item's promotion name in the promotion color and fills
 * a fixed set of icons with the upgrade materials, each with its owned and required counts.
 */
using PacketModel;
using UIDataModel;

namespace UIDataModel
{
    public class ItemGradeUpList : UIGridBaseItem
    {
        public UILabel _gradeCount;
        public UIItemObject[] item;
        
        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);
            return SetData(data as DataForm.ItemGear);
        }

        public long SetData(DataForm.ItemGear data)
        {
            SetPromotionName(data);

            var list = data.GetItemMateriaDataList();

            for (int i = 0; i < item.Length; i++)
            {
                // Icons past the material count are hidden; with four icons and two materials,
                // icons 2 and 3 are hidden.
                if (i >= list.Count) { item[i].gameObject.SetActive(false); continue; }
                item[i].gameObject.SetActive(true);
                item[i].SetupGearMaterial(list[i].materialData._item_Idx, list[i].materialData._HaveCount, list[i].Material_Cnt);
            }

            // Returns 0 in every case.
            return 0L;
        }

        private void SetPromotionName(DataForm.ItemGear data)
        {
            DataTable.Promotion table = GameData.GetTable<DataTable.Promotion>();
            _gradeCount.color = table.GetPromotionColor(data._Item_Grade_Idx);
            _gradeCount.text = string.Format("{0}", table.GetPromotionName(data._Item_Grade_Idx));
        }
    }
}
