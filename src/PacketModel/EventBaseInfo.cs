/*
 * Holds a large flat set of ints and strings with no behavior beyond ShallowCopy, which duplicates
 * every field memberwise.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventBaseInfo {
		public int event_idx;
		public string event_name;
		public int event_type_idx;
		public int event_type_value;
		public int event_exposure_formation_idx;
		public int event_exposure_order;
		public int event_exposure_on_off;
		public int event_exposure_start_time;
		public int event_exposure_end_time;
		public int event_progress_start_time;
		public int event_progress_end_time;
		public int event_give_reward_time;
		public string resource_url;
		public int resource_ver;
		public string title_text;
		public string explain_text;
		public string tab_text;
		public string back_img_url;
		public int back_img_ver;
		public int battle_mode_type_idx;
		public int ui_attach;
		
		/// <summary>
		/// String fields such as resource_url and back_img_url stay shared between the original and
		/// the copy, while every int is copied by value.
		/// </summary>
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
