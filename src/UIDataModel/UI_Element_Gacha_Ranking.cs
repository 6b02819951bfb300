/*
 * Fills one spending-ranking row with the rank followed by the ranking label, the nickname and the
 * comma-formatted value.
 */
using UnityEngine;
using UIDataModel;
using PacketModel;

namespace UIDataModel
{
	public class UI_Element_Gacha_Ranking : UIGridBaseItem
	{
		public UILabel _rankTextLabel = null;

		public UILabel _nicknameTextLabel = null;

		public UILabel _valueTextLabel = null;


		public void OnDestroy()
		{
			_rankTextLabel = null;
			_nicknameTextLabel = null;
			_valueTextLabel = null;
		}

		public override long SetBaseGridData(object data)
		{
			base.SetBaseGridData(data);

			return SetData (data as EventSpendRankList);
		}

		public long SetData(EventSpendRankList data)
		{
			SetUpUI (data);
			// The result handed back through SetBaseGridData is the displayed value itself, while
			// the connect-time row returns 0.
			return data.cur_value;
		}

		void SetUpUI(EventSpendRankList data)
		{
			BLUtils.SetLabelText (_rankTextLabel, string.Format ("{0} {1}", data.rank, DataString.GetUIString ("ranking_count")));
			BLUtils.SetLabelText (_nicknameTextLabel, data.nickname);
			BLUtils.SetLabelText (_valueTextLabel, BLUtils.SetCommaString(data.cur_value));
		}
	}
}
