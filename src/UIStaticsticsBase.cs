/*
 * Shared flow for the PVP result statistics screens. A subclass's Setup stores the result data and
 * passes its scene model to SetUIBaseModel, which calls the virtual SetData. The base SetData
 * computes totals through CalcTotalStatic. Subclasses then lay out one StaticsticsListModel row
 * per score entry, running SetStaticsticsListModel for each row and SetTeamInfo once at the end.
 */
using System;
using System.Collections.Generic;
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

/// <summary>
/// Sums for one team, used as the denominators of each row's percentages.
/// </summary>
public class TeamStaticData
{
    public float _totalDemage;
    public float _totalHit;
    public float _totalHeal;
}

public class UIStaticsticsBase
{
    protected UIStaticsticsBaseModel _baseModel;
    protected PVP.ResultData _resultData;
    protected Dictionary<E_Team.Enum, TeamStaticData> _teamStaticDataList = new Dictionary<E_Team.Enum, TeamStaticData>();

    public virtual void Setup(PVP.ResultData resultData)
    {
        // Must run before SetUIBaseModel, because SetData reads _resultData.
        _resultData = resultData;
    }

    protected void SetUIBaseModel(UIStaticsticsBaseModel UIModel)
    {
        _baseModel = UIModel;
        SetData();
    }

    protected PVP.ScoreData GetMineScoreData()
    {
        return _resultData.scoreData.Find(obj => obj.id == _resultData.myUID);
    }

    /// <summary>
    /// Maps the score fields into a Staticstics: _demage becomes damage taken, _hit becomes damage
    /// dealt and _heal becomes healing, with the boss flag false.
    /// </summary>
    protected Staticstics CreateStaticsticsData(PVP.ScoreData data)
    {
        var battleData = new Staticstics();
        battleData.AddTakeDameage(data._demage, false);
        battleData.AddGiveDamge(data._hit);
        battleData.AddRecoveryValue(data._heal);

        return battleData;
    }

    protected QueryForm.HeroInfoData CreateHeroInfoData(DataTypes.UnitStatusBase statusInfo)
    {
        return new QueryForm.HeroInfoData() { _heroInfo = new SubMemberHeroInfo() { hero_seq=(int)statusInfo._unitName,hero_level=statusInfo._level,hero_grade = (int)statusInfo._promotion, hero_star=statusInfo._starIndex} };
    }

    protected virtual void SetData()
    {
        CalcTotalStatic();
    }

    protected void SetData(List<GameObject> uiElementModelList, GameObject prefabsModel, Func<PVP.ScoreData, PVP.ScoreData, bool> mineCheckFunc)
    {
        var mineScoreData = GetMineScoreData();

        // Blue rows fill slots from 0 and red rows fill slots from 3. Example: entries with teams
        // Blue, Red, Blue go to slots 0, 3, 1.
        var redIndex = 3;
        var blueIndex = 0;

        // Loops over the shorter of the slot list and scoreData; slots without a score entry stay
        // empty.
        for (var i = 0; i < uiElementModelList.Count && i < _resultData.scoreData.Count; ++i)
        {
            var index = 0;

            // Any team other than Blue is placed with the red rows.
            if (_resultData.scoreData[i].team == E_Team.Enum.Blue)
            {
                index = blueIndex;
                ++blueIndex;
            }
            else
            {
                index = redIndex;
                ++redIndex;
            }

            var scoreData = _resultData.scoreData[i];

            var parentModel = uiElementModelList[index];
            var listModelObj = BLUtils.CopyGameObjectWithParent(prefabsModel, parentModel);
            var listModel = listModelObj.GetComponent<StaticsticsListModel>();
            // The percentages use the totals of the row's own team.
            listModel.Setup(CreateHeroInfoData(scoreData.statusInfo), scoreData._warPoint, scoreData.team, CreateStaticsticsData(scoreData), (int)_teamStaticDataList[scoreData.team]._totalDemage, (int)_teamStaticDataList[scoreData.team]._totalHit, (int)_teamStaticDataList[scoreData.team]._totalHeal, mineCheckFunc(mineScoreData, scoreData), true);
            
            SetStaticsticsListModel(listModel);
        }

        SetTeamInfo();
    }

    protected virtual void CalcTotalStatic()
    {
        // Only the Red and Blue keys exist, so every score entry's team must be one of them or the
        // lookup below throws KeyNotFoundException.
        _teamStaticDataList.Clear();
        _teamStaticDataList.Add(E_Team.Enum.Red, new TeamStaticData());
        _teamStaticDataList.Add(E_Team.Enum.Blue, new TeamStaticData());

        for (var i = 0; i < _resultData.scoreData.Count; ++i)
        {
            var data = _resultData.scoreData[i];
            _teamStaticDataList[data.team]._totalDemage += _resultData.scoreData[i]._demage;
            _teamStaticDataList[data.team]._totalHit += _resultData.scoreData[i]._hit;
            _teamStaticDataList[data.team]._totalHeal += _resultData.scoreData[i]._heal;
        }
    }

    protected virtual void SetTeamInfo() { }

    protected virtual void SetStaticsticsListModel(StaticsticsListModel model) { }
}
