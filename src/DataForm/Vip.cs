/*
 * Builds three views of the benefits in one VIP table row: UI string keys paired with numbers for
 * display, a list of up to four reward items, and a lookup of daily purchase or reset limits per
 * content type. The constructor fills all three at once. The shared range check IsUse decides
 * which rewards are kept and which benefit lines GetUIString shows.
 */
using System.Collections.Generic;

namespace DataForm
{
	public class Vip
	{
		public Model.Vip_Table _data;

		/// <summary>
		/// Keys are UI string keys. A value outside 1 to 999999 keeps the entry but hides its line
		/// in GetUIString.
		/// </summary>
		public Dictionary<string, int> _UIStringBenifit = new Dictionary<string, int>();

		public List<RewardItemInfo> _rewardItemList = new List<RewardItemInfo>();

		public Dictionary<eVIPContent, int> _contentMaxCount = new Dictionary<eVIPContent, int>();

		public Vip(Model.Vip_Table vip)
		{
			this._data = vip;
			this._UIStringBenifit.Clear();
			// Fixed at 1, so this line and the MoppingUp one below always pass IsUse and always
			// show.
			this._UIStringBenifit.Add("monthly_popup_ui_buff_vip_dec", 1);
			this._UIStringBenifit.Add("VIP_Meat_Max_Up", vip.Daily_Meat_Max_Value);
			this._UIStringBenifit.Add("VIP_Meat_Buy_Count_Up", vip.Daily_Meat_Buy_Number);
			this._UIStringBenifit.Add("VIP_Gold_Buy_Count_Up", vip.Daily_Gold_Buy_Number);
			this._UIStringBenifit.Add("VIP_Shop_Refresh_Count_Up", vip.Shop_Refresh_Count);
			this._UIStringBenifit.Add("VIP_Hero_Dungeon_EnterCount_Buy", vip.Hero_Dungeon_EnterCount_Buy_Value);
			// Scaled by 0.1 and truncated toward zero: 300 becomes 30, while anything under 10
			// becomes 0 and is then hidden by IsUse.
			this._UIStringBenifit.Add("VIP_Underdungeon_ClearUp_CoolTime", (int)(vip.Underdungeon_Cleanup_Time_Decr * 0.1f));
			this._UIStringBenifit.Add("VIP_Arena_Ticket_Buy_Count_Up", vip.Daily_ArenaTicket_Buy_Number);
			this._UIStringBenifit.Add("VIP_Suvival_Reset_Count_Up", vip.Daily_Survival_Reset_Number);
			this._UIStringBenifit.Add("VIP_DailyDungeonTicket_Buy_count_UP", vip.DailyDungeonTicket_Buy_Number);
			this._UIStringBenifit.Add("VIP_Skill_Point_Up", vip.SkillPoint_BaseMax_Number);
			this._UIStringBenifit.Add("MoppingUp_10_Vip_Info", 1);
			this._UIStringBenifit.Add("VIP_Skill_Point_Buy_Count_Up", vip.Daily_SkillPoint_Buy_Number);
			this.SetRewardItem(vip);
			this.SetContent(vip);
		}

		private void SetRewardItem(Model.Vip_Table vip)
		{
			this._rewardItemList.Clear();
			this.AddRewardItem(vip.IsVip_Reword1_Idx, vip.IsVip_Reword1_Value);
			this.AddRewardItem(vip.IsVip_Reword2_Idx, vip.IsVip_Reword2_Value);
			this.AddRewardItem(vip.IsVip_Reword3_Idx, vip.IsVip_Reword3_Value);
			this.AddRewardItem(vip.IsVip_Reword4_Idx, vip.IsVip_Reword4_Value);
		}

		private void SetContent(Model.Vip_Table vip)
		{
			this._contentMaxCount.Clear();
			this._contentMaxCount.Add(eVIPContent.gold, vip.Daily_Gold_Buy_Number);
			this._contentMaxCount.Add(eVIPContent.skilPoint, vip.Daily_SkillPoint_Buy_Number);
			this._contentMaxCount.Add(eVIPContent.stamina, vip.Daily_Meat_Buy_Number);
			this._contentMaxCount.Add(eVIPContent.arena, vip.Daily_ArenaTicket_Buy_Number);
			this._contentMaxCount.Add(eVIPContent.shopRefresh, vip.Shop_Refresh_Count);
			this._contentMaxCount.Add(eVIPContent.dailyDungeonCount, vip.DailyDungeonTicket_Buy_Number);
			this._contentMaxCount.Add(eVIPContent.survival, vip.Daily_Survival_Reset_Number);
		}

		private void AddRewardItem(int itemIndex, int count)
		{
			// An item index outside 1 to 999999 drops the whole slot; the count is not checked at
			// all.
			if (!this.IsUse(itemIndex))
			{
				return;
			}
			this._rewardItemList.Add(new RewardItemInfo
			{
				_index = itemIndex,
				_count = count
			});
		}

		public List<string> GetUIString()
		{
			List<string> list = new List<string>();
			foreach (KeyValuePair<string, int> current in this._UIStringBenifit)
			{
				if (this.IsUse(current.Value))
				{
					// The placeholder token and the number are passed together as the string's
					// arguments for this key.
					list.Add(DataString.GetUIString(current.Key, new string[]
					{
						"<>value<>",
						current.Value.ToString()
					}));
				}
			}
			return list;
		}

		public int GetMaxContentCount(eVIPContent type)
		{
			int result = 0;
			// A content type with no entry leaves result at 0, so callers get zero rather than an
			// exception.
			this._contentMaxCount.TryGetValue(type, out result);
			return result;
		}

		private bool IsUse(int value)
		{
			// Exclusive on both ends: 0 and 1000000 fail, while 1 and 999999 pass.
			return 1000000 > value && 0 < value;
		}
	}
}
