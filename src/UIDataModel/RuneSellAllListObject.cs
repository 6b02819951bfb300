/*
 * A grid row for selling crests. It casts the grid data to a CrestBase and fills the sell icon,
 * the name and the comma-formatted held count. The row key it returns is always 0.
 */
using UnityEngine;

namespace UIDataModel
{
	public class RuneSellAllListObject : UIGridBaseItem 
	{
		public UIItemListObject _crestInfo;
		public UILabel _crestName;
		public UILabel _haveCount;

		public override long SetBaseGridData(object data)
		{
			base.SetBaseGridData(data);
			return SetUI(data as DataForm.CrestBase);
		}

		long SetUI(DataForm.CrestBase data)
		{
			_crestInfo.SetSellInfo(data, eItemDetailType.normal);
			BLUtils.SetLabelText(_crestName, data._Item_Name);
			BLUtils.SetLabelText(_haveCount, DataString.GetUIString("Crest_Have_Count", new string[]{"<>Value<>",BLUtils.SetCommaString(data._HaveCount)}));
			return 0;
		}
	}
}
