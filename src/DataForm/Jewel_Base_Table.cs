/*
 * Jewel item header whose localized name and description come from jewel string tables keyed by
 * Jewel_Idx.
 */
using UnityEngine;

namespace DataForm
{
	public class Jewel_Base_Table : ItemHeader
	{
		public Model.Jewel_Base_Table _table = new Model.Jewel_Base_Table();

        public void SetLocalizeString()
        {
            // Jewel_Val fills any {0} placeholder in the description template.
            string target = string.Format(DataString._BaseString.GetString(eStringTableName.String_Jewel_Dec, _table.Jewel_Idx), _table.Jewel_Val);
            _Item_Explain = target;
            _Item_Name = DataString._BaseString.GetString(eStringTableName.String_Jewel_Name, _table.Jewel_Idx);
        }
	}
}
