using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using QueryForm;

/// <summary>
/// The team part shared by the survival lobbies: the saved team (one hero name per slot, none for
/// an empty slot), its leader's spine, the hero select and auto-setting buttons, and the rival
/// list. Which save file holds the team is set on the prefab.
/// </summary>
public class UISurvivalLobbyBase : MonoBehaviour
{
    public Animator _autoSettingAni;
    public UIBaseGrid _enemyGrid;
    public GameObject _anchorHeroSpine;
    public string _saveFileName = ConstValues.FileSave._file_save_select_SurvivalTeam_Hero_Key;
    public int _slotCount = 3;

    List<eUnitName> _playerNames = new List<eUnitName>();
    ArrayList _enemyList;
    System.Action _onBack;

    public List<eUnitName> _PlayerNames
    {
        get { return _playerNames; }
    }

    public void SetHeroSlotToUserSaveData()
    {
        SetPlayerNames(BLUtils.LoadUnitList(_saveFileName));
    }

    public void PlayerSetting(UIHeroSpine heroSpine)
    {
        HeroInfoData leader = GetLeaderHeroInfo();
        if (heroSpine == null)
            return;

        if (leader == null)
        {
            heroSpine.DestorySpine();
            return;
        }
        heroSpine.SetHeroSpine(_anchorHeroSpine != null ? _anchorHeroSpine : heroSpine.gameObject, leader, leader.GetUseWeaponSkinIndex());
    }

    /// <summary>
    /// A null list (no rival) leaves the grid as it was and clears the rival's spine; the rival's
    /// first hero leads. onBack is what the back button runs.
    /// </summary>
    public void EnemySetting(UIHeroSpine enemySpine, ArrayList enemyList, System.Action onBack)
    {
        _enemyList = enemyList;
        _onBack = onBack;
        // 적 영웅 데이터와 스탯: 전투(SurvivalMode.SetupMonsterSpawner, MonsterSpawnerSurvival)가 읽는다.
        QueryData._SurvivalInfo.ClearEnemyInfo();
        if (enemyList != null)
        {
            foreach (object enemy in enemyList)
            {
                PacketModel.SurvivalEnemyList survivalEnemy = enemy as PacketModel.SurvivalEnemyList;
                PacketModel.GuildArenaEnemyHero arenaEnemy = enemy as PacketModel.GuildArenaEnemyHero;
                if (survivalEnemy != null)
                    QueryData._SurvivalInfo.CreateEnemyStatus((eUnitName)survivalEnemy.enemy_hero_idx, QueryData._SurvivalInfo.CreateEnemyHeroInfoData(survivalEnemy.enemy_hero_idx, survivalEnemy));
                else if (arenaEnemy != null)
                    QueryData._SurvivalInfo.CreateEnemyStatus((eUnitName)arenaEnemy.hero_seq, QueryData._SurvivalInfo.CreateEnemyHeroInfoData(arenaEnemy.hero_seq, arenaEnemy.hero_level, arenaEnemy.hero_star, arenaEnemy.hero_grade));
            }
        }
        if (_enemyGrid != null && enemyList != null)
            _enemyGrid.SetData(enemyList);

        if (enemySpine == null)
            return;
        PacketModel.GuildArenaEnemyHero leader = enemyList != null && enemyList.Count > 0 ? enemyList[0] as PacketModel.GuildArenaEnemyHero : null;
        HeroInfoData rival = leader == null ? null : new HeroInfoData { _heroInfo = new SubMemberHeroInfo { hero_seq = leader.hero_seq, hero_star = leader.hero_star, hero_grade = leader.hero_grade } };
        enemySpine.SetHeroSpine(enemySpine.gameObject, rival, 0);
    }

    public void OnClick_Back()
    {
        if (_onBack != null)
            _onBack();
    }

    /// <summary>
    /// Redraws the rival rows, so each shows whether it is still alive.
    /// </summary>
    public void SetEnemyDeadLive()
    {
        if (_enemyGrid != null && _enemyList != null)
            _enemyGrid.SetData(_enemyList);
    }

    public void RefreshUI()
    {
        RefreshUI(null);
    }

    public void RefreshUI(UIHeroSpine heroSpine)
    {
        PlayerSetting(heroSpine);
    }

    public void SelectCallBack(List<eUnitName> names)
    {
        SelectCallBack(names, null);
    }

    public void SelectCallBack(List<eUnitName> names, UIHeroSpine heroSpine)
    {
        SetPlayerNames(names);
        BLUtils.SaveUnitList(_playerNames, _saveFileName);
        PlayerSetting(heroSpine);
    }

    public void OnClick_PlayerSlot()
    {
        UIManager._Instance.CreateSimpleHeroSelect(eTeamSlotName.slot_1, new List<eUnitName>(_playerNames), eHeroSelectType.SimpleSurvival, names => SelectCallBack(names));
    }

    public void OnClick_AutoSetting()
    {
        OnClick_AutoSetting(null);
    }

    /// <summary>
    /// Fills the team with the owned heroes of highest war point.
    /// </summary>
    public void OnClick_AutoSetting(UIHeroSpine heroSpine)
    {
        List<HeroInfoData> heroes = new List<HeroInfoData>(QueryData._HeroInfo._HeroInfoDataList);
        heroes.Sort((x, y) => QueryData._HeroInfo.GetHeroWarPoint((eUnitName)y._heroInfo.hero_seq).CompareTo(QueryData._HeroInfo.GetHeroWarPoint((eUnitName)x._heroInfo.hero_seq)));

        List<eUnitName> names = new List<eUnitName>();
        for (int i = 0; i < heroes.Count && i < _slotCount; i++)
        {
            names.Add((eUnitName)heroes[i]._heroInfo.hero_seq);
        }

        AnimatorWrapper.Play(_autoSettingAni, "auto_select", 0, 0.0f, 1.0f);
        SelectCallBack(names, heroSpine);
    }

    public bool isCheckPlyaerIncludeTeam()
    {
        // The results send exactly _slotCount heroes (SurvivalMode.ResultSendPost).
        return GetPlayerList().Count >= _slotCount;
    }

    /// <summary>
    /// The first filled slot leads; 0 when the team is empty.
    /// </summary>
    public long GetLeaderHeroNo()
    {
        HeroInfoData leader = GetLeaderHeroInfo();
        return leader != null ? leader._heroInfo.hero_no : 0;
    }

    public List<HeroInfoData> GetPlayerList()
    {
        List<HeroInfoData> list = new List<HeroInfoData>();
        foreach (eUnitName name in _playerNames)
        {
            HeroInfoData hero = name != eUnitName.none ? QueryData._HeroInfo.GetHeroInfoData(name) : null;
            if (hero != null)
                list.Add(hero);
        }
        return list;
    }

    HeroInfoData GetLeaderHeroInfo()
    {
        List<HeroInfoData> list = GetPlayerList();
        return list.Count > 0 ? list[0] : null;
    }

    void SetPlayerNames(List<eUnitName> names)
    {
        _playerNames = new List<eUnitName>(names);
        while (_playerNames.Count < _slotCount)
            _playerNames.Add(eUnitName.none);
    }
}
