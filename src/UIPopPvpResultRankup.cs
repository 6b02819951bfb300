/*
 * Fills the rank-up reward popup with the changed-rank item, the rank rise and the best score
 * rank; Receive closes it.
 */
using System.Linq;
using UnityEngine;
using UIDataModel;

public class UIPopPvpResultRankup : UIBaseModel
{
	public UIItemObject _item;
	public UILabel _labelCurrentRank;
	public UILabel _labelBestRecord;


	public void Setup(PVP.RankInfo rankinfo)
	{
		int first = rankinfo.changedRankItems[0];

		// Count is the number of entries equal to the first one. The rise is beforeRank minus
		// curRank, so 20 to 15 gives 5.
		int count = rankinfo.changedRankItems.Count( obj => obj == first );
		int risingRank = (int)(rankinfo.beforeRank - rankinfo.curRank);
		_item.SetCommonStyle( first, count );

		_labelCurrentRank.text = DataString.GetUIString( "PVP_death_result_best_rankup_rank" , new string[]{"<>RANK<>", rankinfo.curRank.ToString(), "<>RISERANK<>",risingRank.ToString()} );
		_labelBestRecord.text = DataString.GetUIString( "PVP_death_result_best_rankup_score_rank" , new string[]{"<>SCORE_RANK<>", rankinfo.topRank.ToString()} );
	}

	public void BtnReceive()
	{
		Exit();
	}
}
