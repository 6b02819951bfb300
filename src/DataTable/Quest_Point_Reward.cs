/*
 * Keeps every quest point reward row in table order and filters the rows by quest type, and
 * optionally by the first reward item index.
 */
using System.Collections.Generic;

namespace DataTable
{
	public class Quest_Point_Reward : IDataTable
	{
		private List<Model.Quest_Point_Reward> _data = new List<Model.Quest_Point_Reward>();

		public Quest_Point_Reward() { }

		public void Reset()
		{
			_data.Clear();
			Set();
		}

		/// <summary>
		/// Rows are appended without a loaded check, so a second Set without Reset duplicates them.
		/// </summary>
		public void Set()
		{
			var loader = new ZeroFormatterLoader<Model.Quest_Point_Reward, Model.Quest_Point_RewardList>();
			var table  = loader.Deserialize(eTableDataName.Quest_Point_Reward.ToString());

			table.ForEach(obj => {
				_data.Add(obj);
			});
		}

		public Model.Quest_Point_Reward GetData_NoUse(int idx)
		{
			return _data[0];
		}

        /// <summary>
        /// Returns a new list, which is empty when no row has this quest type.
        /// </summary>
        public List<Model.Quest_Point_Reward> GetData(eQuestType questType)
        {
            return _data.FindAll(obj => obj.Quest_Type_Idx == ((int)questType));
        }

		/// <summary>
		/// Matches only Item_Idx_1 and returns the first matching row, or the default when none
		/// matches.
		/// </summary>
		public Model.Quest_Point_Reward GetData(int itemIdx, eQuestType questType)
		{
			return _data.Find(obj => obj.Item_Idx_1 == itemIdx && obj.Quest_Type_Idx == ((int)questType));
		}
	}
}
