/*
 * Arena result popup built from the stored battle data: one result row per team, the win or lose
 * banner, the own team's hero illustrations and a store-point counter. BtnBack, also bound to the
 * Android back key, closes it and returns through the loading scene.
 */
using System.Collections.Generic;
using UnityEngine;
using DataTable;
using PacketModel;

public class UIPopArenaResult : UIBaseModel
{
	public GameObject _win;
	public GameObject _lose;
	public GameObject _winEffect;
	public GameObject _blueOffset;
	public GameObject _redOffset;
	public GameObject _userInfoPrefab;
	public UITweenScore _stroePoint;
	public List<UISprite> _illustHero;

	public void Setup()
	{
		var mineTeamColor = BLUtils.GetDefaultMineTeamColor();

		foreach (var pair in QueryData._BestHeroInfo._battleHeroes)
		{
			// Each team's first record supplies the account compared with the winner, plus the
			// row's level, name and ranks.
			var isWin = QueryData._BestHeroInfo.GetWinnerUserNo() == pair.Value[0].auth_idx;
			var isMine = pair.Key.Equals(mineTeamColor);
			// The own team goes under the blue offset, and the other team under red.
			var offSet = isMine ? _blueOffset : _redOffset;
			var clone = BLUtils.CopyGameObjectWithParent(_userInfoPrefab, offSet);
			var obj = clone.GetComponent<UIArenaResultObject>();
			var warPoint = QueryData._BestHeroInfo.GetTeamWarPoint(pair.Key);
			obj.Setup(pair.Value[0].level, pair.Value[0].nickname, warPoint, pair.Value[0].rank_now, pair.Value[0].rank_before, isWin, QueryData._BestHeroInfo.GetTeamHeroes(pair.Key));
		}

		SetBase(QueryData._BestHeroInfo.IsWinMine());
		SetIllust(QueryData._BestHeroInfo.GetTeamHeroes(mineTeamColor));
		SetPoint(QueryData._BestHeroInfo.GetStorePoint());
		SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(BtnBack);
	}

	void SetBase(bool isWin)
	{
		_win.SetActive(isWin);
		_lose.SetActive(!isWin);
		_winEffect.SetActive(isWin);
	}

	void SetIllust(List<int> heroList)
	{
		for(var i = 0; i < heroList.Count; i++)
		{
			BLUtils.SetHeroIllustSprite(_illustHero[i], (eUnitName)heroList[i]);
		}
	}
	
	void SetPoint(int point)
	{
		_stroePoint.StartCounter(point);
	}

	public void BtnBack()
	{
		SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(BtnBack);
		Exit();
		UIManager._Instance.ReleasePops();
		SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
		// Subscribed before loading starts, so ArenaResultBackButton runs when loading finishes.
		NormalLoading._OnLoadFinsh += UIManager._Instance.ArenaResultBackButton;
		SceneLoader.LoadScene(eBLSceneName.UIPopLoading);
	}
}
