/*
 * Result popup shown after a team level-up. Each label array holds the old value at [0] and the
 * new value at [1]. Setup fills those labels, shows any newly opened contents and the delegate
 * hero's spine animation, plays a sound after half a second, and registers BtnClick_Ok for the
 * Android back key. BtnClick_Ok sends the player to the main lobby when a tutorial step is
 * pending, then removes the back-key entry and destroys the popup.
 */
using System.Collections;

using UnityEngine;

using PacketModel;
using System.Collections.Generic;

public class UIPopTeamLevelUp : UIBaseModel
{
    public GameObject anchorHeroSpine;
    public UIHeroSpine uiHeroSpine;
    public UILabel[] _teamLevel        = null;
    public UILabel[] _maxEnergy        = null;
    public UILabel[] _recoveryEnergy   = null;
    public UILabel[] _maxHeroLevel     = null;
    public UILabel   _openContents     = null;

    public void Setup(MemberInfo oldInfo, MemberInfo newInfo, DataForm.StageInfo curStage, int cntTicket)
    {
        SetLevelUpInfo(oldInfo, newInfo, curStage, cntTicket);
        // The open-contents lookup is given the new level.
        SetOpenContents(newInfo.level);
        SetHeroSpine();

        StartCoroutine(PlaySound(eSoundID.UI_EFF_Summon_Result_Item));

        // Registered here and removed in BtnClick_Ok; the two calls must stay paired so the
        // handler does not outlive the popup.
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(BtnClick_Ok);
    }

    public void BtnClick_Ok()
    {
        if (SingletonMono<TutorialManager>.Instance.IsAbleNextTutorial() != null)
        {
            UIPopUpStack.CloseAllPopUps();
            SingletonScene<ShortCutManager>.Instance.ShortCut(eBattleModeType.Main_Lobby);
        }

        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(BtnClick_Ok);
        Destroy(gameObject);
    }

    void SetLevelUpInfo(MemberInfo oldInfo, MemberInfo newInfo, DataForm.StageInfo curStage, int cntTicket)
    {
        // The old recovery value is the old stamina minus the estimated stage spend, floored at 0.
        // For example, 30 stamina with a spend of 24 gives 6; with a spend of 40 it gives 0.
        int recoveryStamina = (oldInfo.stamina - GetUseStmina(curStage, cntTicket));
               recoveryStamina = (recoveryStamina >= 0) ? recoveryStamina : 0;

        BLUtils.SetLabelText(_teamLevel[0],      BLUtils.SetCommaString(oldInfo.level));
        BLUtils.SetLabelText(_teamLevel[1],      BLUtils.SetCommaString(newInfo.level));

        BLUtils.SetLabelText(_maxEnergy[0],      BLUtils.SetCommaString(GetMaxStmina(oldInfo)));
        BLUtils.SetLabelText(_maxEnergy[1],      BLUtils.SetCommaString(GetMaxStmina(newInfo)));
        
        BLUtils.SetLabelText(_recoveryEnergy[0], BLUtils.SetCommaString(recoveryStamina));
        BLUtils.SetLabelText(_recoveryEnergy[1], BLUtils.SetCommaString(newInfo.stamina));
        
        // The max-hero-level labels show the team levels directly.
        BLUtils.SetLabelText(_maxHeroLevel[0],   BLUtils.SetCommaString(oldInfo.level));
        BLUtils.SetLabelText(_maxHeroLevel[1],   BLUtils.SetCommaString(newInfo.level));
    }

    void SetOpenContents(int beforeLevel)
    {
        string data = GameData.GetTable<DataTable.TeamLevelOpenContents>().GetOpenContentsName(beforeLevel, 3);

        // Leaves the label untouched when the table has no name or the label is missing.
        if (string.IsNullOrEmpty(data))
            return;

        if (_openContents == null)
            return;

        BLUtils.SetLabelText(_openContents, data);
    }

    void SetHeroSpine()
    {
        int   heroUnitID       = QueryData._HeroInfo._MemberInfo.delegate_hero_idx;
        var   heroInfo         = QueryData._HeroInfo.FindHeroInfoUnitName(heroUnitID);
              heroInfo         = QueryData._HeroInfo.FindHeroInfoUnitName(heroUnitID); //버프가 있을수도 있으니 다시불러와준다.

        uiHeroSpine.SetHeroSpine(anchorHeroSpine, heroInfo, heroInfo.GetUseWeaponSkinIndex(), 0,eUnitAnimation.finish_start);
    }

    IEnumerator PlaySound(eSoundID id)
    {
        // Waits half a second before playing the sound.
        yield return new WaitForSeconds(0.5f);
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(id);
        StopCoroutine(PlaySound(id));
    }

    int GetMaxStmina(MemberInfo info)
    {
        int stamina = GameData.GetTable<DataTable.ExpTeam>().GetData(info.level).Stamina_Token_Max;
        // The cap is the level's token maximum plus the current VIP daily meat maximum; for
        // example, 100 plus 20 gives 120. The same VIP level is used for both old and new info.
        int maxMeat = GameData.GetTable<DataTable.Vip>().GetData(QueryData._HeroInfo.GetVipLevel())._data.Daily_Meat_Max_Value;

        return stamina + maxMeat;
    }

    int GetUseStmina(DataForm.StageInfo curStage, int cntTicket)
    {
        int needStmina = 0;

        bool checkStage = curStage != null;
        // With no stage the spend is 0. With 1 or 10 tickets it is cost × tickets × 2; for
        // example, cost 6 with 10 tickets gives 120. Any other count gives (cost − fail cost) +
        // cost; for example, 6 and 1 give 11.
        bool checkTicket = cntTicket == 10 || cntTicket == 1;

        if (checkStage && checkTicket != false)
            needStmina = (curStage.Play_Token_Cost * cntTicket) * 2;
        else if (checkStage && !checkTicket)
            needStmina = (curStage.Play_Token_Cost - curStage.Play_Fail_Token_Cost) + curStage.Play_Token_Cost;

        return needStmina;
    }
}
