/*
 * Shows the player profile popup: the delegate hero's spine and stars, levels, nickname, user
 * number, stamina, guild, server, VIP level and three ranks. SetMyData fills it from the local
 * member data. SetOtherData shows another player and hides the exp bar and hero change button.
 * Start requests profile info from the server and fills the rank grid when the reply arrives.
 * While stamina is recovering, a coroutine refreshes the stamina and time labels every 0.1
 * seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class ui_pop_myinfo : UIPopSelectHero
{
    public GameObject anchorHeroSpine;
    public UIHeroSpine uiHeroSpine;
    public UILabel[] _lblInfo;
    public UISlider _sldExp;
    public UIButton _btnChangeHostHero;

    public GameObject[] _starList;
    public GameObject _vipRewardNoti;

    /// <summary>
    /// Set only by SetMyData; OnClickVip hides it before opening the VIP screen.
    /// </summary>
    private GameObject _parentPop;

    QueryForm.HeroInfoData _HeroData { get; set; }
    public UIBaseGrid _rankGrid;
    public void Start()
    {
        CreateRankingGrid();
    }
    public void SetMyData(GameObject parent)
    {
        int unitIdx = QueryData._HeroInfo._MemberInfo.delegate_hero_idx;
        _HeroData = QueryData._HeroInfo.FindHeroInfoUnitName(unitIdx);

        // Arguments follow SetCommonData's order: hero level, hero star, then team level.
        SetCommonData(
            unitIdx,
            Singleton<PublisherManager>._Instance._AuthID,
            _HeroData._heroInfo.hero_level,
            _HeroData._heroInfo.hero_star,
            QueryData._HeroInfo._MemberInfo.level,
            QueryData._HeroInfo._MemberInfo.nickname);

        _parentPop = parent;
        SetExp();
        SetVipInfo();
        SetServerInfo();
        SetGuild(QueryData._Guild._guildInfo);
    }
    public void SetOtherData(eUnitName unitIdx, int authID, int level, int teamLevel, int starIdx, string nickName)
    {
        // Reorders the caller's team level and star index to match SetCommonData's parameter
        // order.
        SetCommonData((int)unitIdx, authID, level, starIdx, teamLevel, nickName);
        HideExp();
        HideChangeHostHeroButton();
    }

    private void CreateRankingGrid()
    {
        Network.ServerControl._RealServer.MyInfo((string result) => {
            // Grid entries are, in order, battle power rank, best PvP rank and the remaining rank
            // value, indexed 0 to 2 by SetRankData.
            _rankGrid.SetData(SetRankData(
             QueryData._HeroInfo._UserRankInfo.bp_rank,
             QueryData._HeroInfo._UserRankInfo.best_pvp_rank,
             QueryData._HeroInfo._UserRankInfo.rp_rank));
        });
    }
    private int GetRank()
    {
        // Returns 0 when the player's auth index is not in the loaded PvP rank list.
        SubTopRanking orderData = QueryData._Pvp._rankList.Find(
                obj => obj.auth_idx.Equals(QueryData._Pvp._pvpUserInfo.auth_Idx));
        if (orderData == null)
            return 0;
        return orderData.rank;
    }
    private System.Collections.ArrayList SetRankData(params int[] rank)
    {
        System.Collections.ArrayList list = new System.Collections.ArrayList();
        for (int i = 0; i < rank.Length; i++)
        {
            AnotherUserRankInfo data = new AnotherUserRankInfo();
            // The position in the argument list becomes the entry's flow index, so argument order
            // decides display order.
            data._uiFlowIndex = i;
            data._rank = rank[i];
            list.Add(data);
        }
        return list;
    }

    private void SetCommonData(int unitIdx, long authID, int level, int starIdx, int teamLevel, string nickName)
    {
        SetHeroSpine(unitIdx);
        SetHeroLevelName(unitIdx, level);
        SetStar(starIdx);
        SetNickName(nickName);
        SetUserNumber(authID);
        SetTeamLevel(teamLevel);
        SetStaminaLabel();
        // The coroutine runs only while the top menu still has recovery time left.
        if (UIManager._Instance._TopMenu._RefreshTotalTime > 0.1f)
            StartCoroutine(IEnum_SetStaminaRemainTimeLabel());
    }

    private System.Collections.IEnumerator IEnum_SetStaminaRemainTimeLabel()
    {
        float updateTime = 0.1f;
        WaitForSeconds delay = new WaitForSeconds(updateTime);
        // Waits 0.1 seconds, then refreshes every 0.1 seconds until the recovery time drops to 0.1
        // or below. That last pass clears the time label.
        yield return delay;
        while (InRecoveryStaminaTimeLabel())
            yield return delay;
    }
    private void SetHeroSpine(int unitIdx)
    {
        // Replaces _HeroData with the local hero record for this unit, which also happens when
        // showing another player.
        _HeroData = QueryData._HeroInfo.FindHeroInfoUnitName(unitIdx);
        uiHeroSpine.SetHeroSpine(anchorHeroSpine, _HeroData, _HeroData.GetUseWeaponSkinIndex(), 0, eUnitAnimation.finish_start);
        // Sets the order of every renderer under the spine anchor to 2000 so the hero draws in
        // line with the popup layer.
        BLUtils.ChangeOrderRecursively(anchorHeroSpine.transform, 2000);

    }
    private void SetHeroLevelName(int unitIdx, int level)
    {
        string unitName = DataString._BaseString.GetString(eStringTableName.String_Hero_Name, unitIdx);
        _lblInfo[(int)ePlayerInfo.heroLevelByName].text = DataString.GetUIString("ui_level_info_string2",
            "{0}", BLUtils.SetCommaString(level), "{1}", unitName);
    }
    private void SetTeamLevel(int teamLevel)
    {
        _lblInfo[(int)ePlayerInfo.teamLevel].text = DataString.GetUIString("ui_level_info_string",
            "{0}", BLUtils.SetCommaString(teamLevel));
    }
    private void SetGuild(PacketModel.GuildInfoList guildinfo)
    {
        // A null guild, an empty name or the name "0" all count as having no guild.
        bool haveGuildInfo = guildinfo != null
            && !string.IsNullOrEmpty(guildinfo.name)
            && !guildinfo.name.Equals("0");
        if (haveGuildInfo)
        {
            _lblInfo[(int)ePlayerInfo.guildLevel].text = BLUtils.GetLevelString(guildinfo.level);
            _lblInfo[(int)ePlayerInfo.guildName].text = GuildHelper.GetDisplayGuildName(guildinfo.name, _lblInfo[(int)ePlayerInfo.guildName]);
        }
        else
        {
            _lblInfo[(int)ePlayerInfo.guildLevel].text = string.Empty;            
            _lblInfo[(int)ePlayerInfo.guildName].text = DataString.GetUIString("PlayerInfo_NoGuildInfo");
        }
    }

    private void SetNickName(string nickName)
    {
        _lblInfo[(int)ePlayerInfo.nickName].text = nickName;
    }
    private void SetUserNumber(long authidx)
    {
        _lblInfo[(int)ePlayerInfo.UserNumber].text = string.Format("({0})", authidx);
    }
    private void SetStaminaLabel()
    {
        BLUtils.SetLabelText(_lblInfo[(int)ePlayerInfo.staminaLabel], UIManager._Instance._TopMenu.GetStaminaFormat());
    }
    private bool InRecoveryStaminaTimeLabel()
    {
        BLUtils.SetLabelText(_lblInfo[(int)ePlayerInfo.staminaLabel], UIManager._Instance._TopMenu.GetStaminaFormat());
        if (UIManager._Instance._TopMenu._RefreshTotalTime > 0.1f)
        {
            BLUtils.SetLabelText(_lblInfo[(int)ePlayerInfo.recoveryTimeLabel],
                UIManager._Instance._TopMenu.GetRefreshTimeStringFormat() +
                DataString.GetUIString("option_pop_afterminute_allrecover"));
            return true;
        }
        else
        {
            BLUtils.SetLabelText(_lblInfo[(int)ePlayerInfo.recoveryTimeLabel], string.Empty);
            return false;
        }
    }

    private void SetExp()
    {
        // Shows progress within the current team level. For example, a level starting at 1000
        // total exp with the member at 1250 and a span of 500 gives 250 / 500 and a slider of 0.5.
        float maxExp = GameData.GetTable<DataTable.ExpTeam>().GetMaxTeamLevelExp(QueryData._HeroInfo._MemberInfo.level);
        float startExp = GameData.GetTable<DataTable.ExpTeam>().GetData(QueryData._HeroInfo._MemberInfo.level).Team_Exp;
        float nowExp = QueryData._HeroInfo._MemberInfo.exp - startExp;

        _sldExp.value = nowExp / maxExp;
        _lblInfo[(int)ePlayerInfo.exp].text = string.Format("{0} / {1}", BLUtils.SetCommaString((int)nowExp), BLUtils.SetCommaString((int)maxExp));
    }
    private void SetServerInfo()
    {
        int serverIdx = QueryData._HeroInfo._MemberInfo.server_idx;
        List<GameServerChannel> channels = Singleton<GameServerChannelManager>._Instance._channeles;
        string serverPostfix = string.Empty;

        // The last channel whose index matches wins; the label stays empty when none match.
        foreach (GameServerChannel channel in channels)
        {
            if (channel.server_idx == serverIdx)
            {
                serverPostfix = channel.server_name;
            }
        }
        _lblInfo[(int)ePlayerInfo.serverInfo].text = serverPostfix;
    }
    private void HideExp()
    {
        _sldExp.gameObject.SetActive(false);
    }
    private void HideChangeHostHeroButton()
    {
        _btnChangeHostHero.gameObject.SetActive(false);
    }
    private void SetVipInfo()
    {
        _lblInfo[(int)ePlayerInfo.userVipLevel].text = string.Format("{0}", QueryData._HeroInfo.GetVipLevel());
        _vipRewardNoti.SetActive(QueryData._Vip.IsExistReward());
    }

    private void SetStar(int heroStarIdx)
    {
        for (int i = 0; i < _starList.Length; i++)
        {
            _starList[i].SetActive(false);
        }
        Model.Hero_StarGrade_Base model = GameData.GetStarInfoTable().GetData(heroStarIdx);
        // Only one star object is shown, at position Star - 1, clamped so a star count of 0 uses
        // the first.
        int index = Mathf.Max(0, model.Star - 1);
        _starList[index].SetActive(true);
    }
    public void OnClickChangeHero()
    {
        List<eUnitName> includeHeroes = new List<eUnitName>();
        int excludedUnitIdx = QueryData._HeroInfo._MemberInfo.delegate_hero_idx;
        eUnitName excludedHeroName = (eUnitName)excludedUnitIdx;
        // The current delegate hero goes into the list passed to the selection screen.
        includeHeroes.Add(excludedHeroName);

        UIManager._Instance.CreateHostHeroSelect(eTeamSlotName.slot_1, includeHeroes, eHeroSelectType.SimpleLeader, (resultList) => {
            // Only the first selected unit is used.
            int selectinUnitIdx = (int)resultList[0];
            Network.ServerControl._RealServer.DelegateHeroChange(selectinUnitIdx, (result) => {
                // Redraws the profile only after the server confirms the change, then swaps the
                // lobby unit.
                _HeroData = QueryData._HeroInfo.FindHeroInfoUnitName(selectinUnitIdx);
                var memberInfo = QueryData._HeroInfo._MemberInfo;
                SetCommonData(selectinUnitIdx, memberInfo.auth_idx,
                    _HeroData._heroInfo.hero_level, _HeroData._heroInfo.hero_star,
                    memberInfo.level, memberInfo.nickname);
                UIManager._Instance.ChangeLobbyUnit();
            });
        });
    }
    public void SaveOption()
    {
    }
    public void OnClickVip()
    {
        // Fetches VIP info before hiding this popup's parent and opening the VIP screen.
        Network.ServerControl._RealServer.VipInfo((string result) => {
            _parentPop.SetActive(false);
            UIManager._Instance.CreateUI(eUIPopUpContent.VIP);
        });
    }
}
