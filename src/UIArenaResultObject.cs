/*
 * Fills one player's row in the arena result popup: level, name, war point, current rank, rank
 * change, crown and hero faces.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIArenaResultObject : MonoBehaviour
{
	public UILabel _level;
	public UILabel _nickName;
	public UILabel _warPoint;
	public UILabel _nowRanking;
	public UILabel _changeRanking;
	public GameObject _winCrown;
	public List<UIHeroFaceAnimation> _heroIcon;
	public Color _changeRateWinColor;
	public Color _changeRateLoseColor;
	public Color _changeRateEqualsColor;

	public void Setup(int level, string nickName, int warPoint, int nowRanking, int beforeRanking, bool isWin, List<int> _heroes)
	{
		_level.text = BLUtils.GetLevelString(level);
		_nickName.text = nickName;
		_warPoint.text = string.Format("{0}", BLUtils.SetCommaString(warPoint));
		_nowRanking.text = BLUtils.GetRankingString(nowRanking);

		// The change shows the absolute difference after the up/down symbol. Now 5 and before 8
		// gives the symbol followed by 3, and equal ranks show only the symbol.
		var changeValue = IsChangeRanking(nowRanking, beforeRanking) ? BLUtils.SetCommaString(Mathf.Abs(nowRanking - beforeRanking)) : string.Empty;
		_changeRanking.text = string.Format("{0}{1}", BLUtils.GetSimbolUpDownRanking(nowRanking, beforeRanking), changeValue);

		if (IsChangeRanking(nowRanking, beforeRanking))
		{
			// A changed rank is coloured by the match result, not by the direction of the change.
			_changeRanking.color = isWin ? _changeRateWinColor : _changeRateLoseColor;
		}
		else
		{
			_changeRanking.color = _changeRateEqualsColor;
		}

		_winCrown.SetActive(isWin);
		HeroIcon(_heroes);
	}

	bool IsChangeRanking(int now, int before)
	{
		return (now - before) != 0;
	}

	void HeroIcon(List<int> heroSeq)
	{
		// heroSeq must have at least as many entries as _heroIcon.
		for (var i = 0; i < _heroIcon.Count; i++)
		{
			_heroIcon[i].SetHero((eUnitName)heroSeq[i],true);
		}
	}

}
