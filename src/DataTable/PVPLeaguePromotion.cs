/*
 * Loads the Pvp_League_Promotion rows once and looks up a league by tier index, treating tier 0 as
 * a request for the lowest tier present.
 */
using System.Collections.Generic;
using DataTable;
using Model;

namespace DataTable
{
	public class PVPLeaguePromotion : IDataTable
	{
		
		List<Model.Pvp_League_Promotion> _data = new List<Model.Pvp_League_Promotion>();
		public PVPLeaguePromotion(){}

		public void Reset()
		{
			_data.Clear ();
			Set ();
		}
		public void Set()
		{
			if (_data.Count > 0)
				return;

			var loader = new ZeroFormatterLoader<Model.Pvp_League_Promotion,Model.Pvp_League_PromotionList> ();
			var table_data = loader.Deserialize (eTableDataName.Pvp_League_Promotion.ToString ());
			// Rows are copied into the existing list rather than replacing it.
			table_data.ForEach (obj => _data.Add (obj));
		}
		public Model.Pvp_League_Promotion GetData( int tierIdx ){
			if (tierIdx == 0)
				return GetFirstLeague ();
			else
				return _data.Find (obj => obj.Tier_IDX == tierIdx);
		}
		/// <summary>
		/// Keeps the row with the smallest Tier_IDX; e.g. tiers 3, 1, 2 give tier 1. An empty table
		/// returns the freshly constructed object unchanged.
		/// </summary>
		Model.Pvp_League_Promotion GetFirstLeague(){
			var first = new Model.Pvp_League_Promotion ();
			_data.ForEach (o => {
				if( first.Tier_IDX == 0 ||
					o.Tier_IDX < first.Tier_IDX ){
					first = o;
				}
			});
			return first;
		}
	}
}
