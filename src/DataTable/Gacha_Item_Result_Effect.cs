/*
 * Maps item indices to a gacha result effect value, taken from the first row that names each item.
 * Set loads only when the map is empty.
 */
using System.Collections.Generic;
using Model;

namespace DataTable
{
    public class Gacha_Item_Result_Effect : IDataTable
    {
        private Dictionary<int, int> _dataDic = new Dictionary<int, int>();

        public void Reset()
        {
            _dataDic.Clear();
            Set();
        }

        public void Set()
        {
            if (_dataDic.Count > 0)
            {
                return;
            }
            ZeroFormatterLoader<Model.Gacha_Item_Result_Effect, Model.Gacha_Item_Result_EffectList> loader = new ZeroFormatterLoader<Model.Gacha_Item_Result_Effect, Model.Gacha_Item_Result_EffectList>();
            List<Model.Gacha_Item_Result_Effect> models = loader.Deserialize(eTableDataName.Gacha_Item_Result_Effect.ToString());

            models.ForEach(obj =>
            {
                int effectValue = 0;
                // A later row with an already seen item index is ignored instead of overwriting
                // the value or throwing.
                if (!_dataDic.TryGetValue(obj.Item_Idx, out effectValue))
                {
                    _dataDic.Add(obj.Item_Idx, obj.Effect_Value);
                }
            });
        }

        public int GetEffectValue(int idx)
        {
            int effectValue = 0;
            // Items with no row fall back to 0, since TryGetValue leaves the default value in
            // place.
            _dataDic.TryGetValue(idx, out effectValue);
            return effectValue;
        }
    }
}
