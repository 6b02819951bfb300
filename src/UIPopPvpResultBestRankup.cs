/*
 * Fills the best-rank-up reward popup from the rank info; Receive closes it.
 */
using System.Linq;
using UnityEngine;
using UIDataModel;

public class UIPopPvpResultBestRankup : UIBaseModel
{
	public UIItemObject	_item;
	public UILabel		_labelCurrentRank;

	public void Setup(PVP.RankInfo rankinfo)
	{
		// The first top-rank item is shown with its repeat count, so [501,501,620] gives 501 ×2;
		// the rise is topRank minus curRank.
		int first				= rankinfo.topRankItems[0];
		int count				= rankinfo.topRankItems.Count(obj => obj == first);
		int risingRank			= (int)(rankinfo.topRank - rankinfo.curRank);

		_item.SetCommonStyle( first, count );
		_labelCurrentRank.text	= DataString.GetUIString( "PVP_death_result_rankup_current_rank", new string[]{"<>RANK<>", rankinfo.curRank.ToString(), "<>RISERANK<>", risingRank.ToString()} );
	}

	public void BtnReceive()
	{
		Exit();
	}
}
