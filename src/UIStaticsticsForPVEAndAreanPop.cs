/*
 * Result popup for PVE and arena battles, built from BattleStatisticsManager data. Setup sums the
 * entries of the blue (home) team and the red team. It fills one hero slot per entry of
 * GameData._heroInfoList and picks the blue unit with the most damage dealt as MVP, showing its
 * damage, its share of blue damage and its damage per second. It also registers Exit with the
 * back-key manager, so both the back key and closing unregister and destroy the popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIStaticsticsForPVEAndAreanPop : MonoBehaviour
{
    public List<StaticsticsHeroInfo> _heroInfo;

    public UISprite _mvpIllustImg;
    public UILabel _mvpName;
    public UILabel _mvpGiveDameage;
    public UILabel _mvpDPS;
    public UILabel _mvpContribution;

    /// <summary>
    /// These totals are only added to and never reset, so each Setup call adds to them again.
    /// </summary>
    private int _blueTotalGiveDameage;
    private int _blueTotalTageDameage;
    private int _blueTotalRecoveryValue;
   

    private int _redTotalGiveDameage;
    private int _redTotalTageDameage;
    private int _redTotalRecoveryValue;

    Staticstics _mvpData;

    private float _stage_Time;

    public void Setup(float stageTime)
    {
        _stage_Time = stageTime;

        // Blue must come first, because it sets _mvpData and the blue totals that SetMVPInfo
        // reads.
        SetBlueTeamInfo();
        SetRedTeamInfo();
        SetMVPInfo();

        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Exit);
    }

    public void SetRedTeamInfo()
    {
        var RedData = BattleStatisticsManager._Instance.GetRedTeamStaticstics();
        RedData.ForEach(obj => 
        {
            _redTotalGiveDameage += (int) obj.GetGiveDameage();
            _redTotalTageDameage += (int) obj.GetTakeDameage();
            _redTotalRecoveryValue += (int) obj.GetRevcoveryValue();
        });
    }

    public void SetBlueTeamInfo()
    {
        // Starts from a zero-damage entry named after the first listed hero, so that hero is shown
        // as MVP if no blue unit dealt damage.
        _mvpData = new Staticstics();
        _mvpData.SetUnitName((eUnitName)GameData._heroInfoList[0]._heroInfo.hero_seq);

        var BlueData = BattleStatisticsManager._Instance.GetBlueTeamStaticstics();

        BlueData.ForEach(obj => 
        {
            _blueTotalGiveDameage += (int)obj.GetGiveDameage();
            _blueTotalTageDameage += (int)obj.GetTakeDameage();
            _blueTotalRecoveryValue += (int)obj.GetRevcoveryValue();

            // The comparison is strictly greater, so on a tie the earlier entry stays. Example:
            // damage of 100, 250 and 250 picks the first 250.
            if (obj.GetGiveDameage() > _mvpData.GetGiveDameage())
            {
                _mvpData = obj;
            }
        });

        for (int i = 0; i < _heroInfo.Count; ++i)
        {
            if (i >= GameData._heroInfoList.Count || GameData._heroInfoList[i] == null)
            {
                _heroInfo[i].SetActive(false);
            }
            else
            {
                // This lookup is null when the hero has no entry in the statistics.
                var data = BlueData.Find(obj => (int)obj.GetUnitName() == GameData._heroInfoList[i]._heroInfo.hero_seq);
                _heroInfo[i].SetActive(true);
                // The totals passed here are final, because the ForEach above has already
                // finished.
                _heroInfo[i].Setup(GameData._heroInfoList[i], data, _blueTotalGiveDameage, _blueTotalTageDameage, _blueTotalRecoveryValue);
            }
        }
    }

    public void SetMVPInfo()
    {
        BLUtils.SetHeroIllustSprite(_mvpIllustImg, _mvpData.GetUnitName());

        var heroStats = GameData.GetTable<DataTable.Stats>().GetData(_mvpData.GetUnitName());
        _mvpName.text = heroStats._UnitName;
        _mvpGiveDameage.text = BLUtils.SetCommaString((int)_mvpData.GetGiveDameage());

        // Example: 2500 out of a blue total of 10000 shows "25.0%".
        var percent = _mvpData.GetGiveDameage() != 0 ? _mvpData.GetGiveDameage() / _blueTotalGiveDameage : 0;
        _mvpContribution.text = string.Format("{0:N1}%", percent * 100);

        var timeRecord = new TimeSpan(0, 0, (int)_stage_Time);
        // DPS divides by this difference in whole seconds, and integer division drops the
        // remainder. Example: a 180 s stage time and a 60 s _cleatTime give 120 s, so 6000 damage
        // shows 50. Zero seconds gives 0.
        var totalTime = timeRecord - GameData._battleResultData._cleatTime;
        var dps = (int)totalTime.TotalSeconds != 0 ? (int)_mvpData.GetGiveDameage() / (int)totalTime.TotalSeconds : 0;
        _mvpDPS.text = BLUtils.SetCommaString(dps);
    }

    public void Exit()
    {
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Exit);
        Destroy(gameObject);
    }
}
