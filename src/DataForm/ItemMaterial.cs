/*
 * Holds an item's crafting materials as a map from material index to required count, built from
 * the four material slots of a gear row.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DataForm
{
	public class ItemMaterial 
	{
		public Dictionary<int, int> _materials = new Dictionary<int, int>();

		//장비 재료 데이터 생성자
		public ItemMaterial () {}
		public ItemMaterial(Model.Item_Gear_Base_Table model)
		{		
			// Slots with an index of 0 or less are skipped; a repeated index would make
			// Dictionary.Add throw.
			if ( model.Material_Idx_1 > 0 )
				_materials.Add(model.Material_Idx_1, model.Material_Cnt_1);
			if ( model.Material_Idx_2 > 0 )
				_materials.Add(model.Material_Idx_2, model.Material_Cnt_2);
			if ( model.Material_Idx_3 > 0 )
				_materials.Add(model.Material_Idx_3, model.Material_Cnt_3);
			if ( model.Material_Idx_4 > 0 )
				_materials.Add(model.Material_Idx_4, model.Material_Cnt_4);
		}
	}

}
