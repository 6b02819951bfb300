/*
 * Shows the guild level benefit popup, where the player can page through guild levels between the
 * lowest and highest rows of the guild base table. Setup loads contribution data and tables and
 * starts at the current level. Next and Previous clamp the viewed level, and every change redraws
 * the contribution gauge, the benefit lines and the paging buttons. Benefit lines reuse a pool of
 * cloned label objects.
 */
using M = Model;
using DataTable;
using System;
using System.Collections.Generic;
using UnityEngine;
using PacketModel;
public class GuildMgtBenefitPopup : GuildPopBase
{
    [System.Serializable]
    public struct MoveContent
    {
        public eUnitDir _where;
        public GameObject _button;
    }
    public GameObject _benefitLabel;
    public UIGrid _grid;
    public UILabel _benefitTitle;
    public UIScrollView _scrollView;
    public UILabel _expInfo;
    public UISlider _gague;
    public List<MoveContent> _moveContentButton;
    /// <summary>
    /// Level currently shown, always kept between _minLv and _maxLv.
    /// </summary>
    int _viewLv;
    int _currentLv;
    int _maxLv;
    int _minLv;
    /// <summary>
    /// Pool of cloned benefit labels that is reused on every redraw.
    /// </summary>
    List<GameObject> _benefitLabelList;
    List<M.Guild_Base> _baseData;
    GuildLevelContribution _contributionData;
    Guild_banquet _banquetData;

    public override void Create(Action exitCallback)
    {
        base.Create(exitCallback);
    }

    public void Setup()
    {
        // 데이터
        this._contributionData = QueryData._Guild._guildLevelContribution;
        this._benefitLabelList = new List<GameObject>();
        this._banquetData = GameData.GetTable<Guild_banquet>();
        this._baseData = GameData.GetTable<Guild_Base>().GetData();
        // Min and max come from the first and last table rows, so the base table's rows are taken
        // to be in ascending level order.
        this._minLv = this._baseData[0].Guild_Level;
        this._maxLv = this._baseData[this._baseData.Count - 1].Guild_Level;

        // With no contribution data the current level defaults to 1, and it is raised to the table
        // minimum if lower.
        this._currentLv = (this._contributionData != null) ? this._contributionData.level : 1;
        this._viewLv = Mathf.Max(this._minLv, this._currentLv);

        this.SetupViewContent();
    }

    public void BtnNext()
    {
        // Clamped, so pressing next at the top level redraws the same level.
        this._viewLv = Mathf.Min(this._viewLv + 1, this._maxLv);
        this.SetupViewContent();
    }

    public void BtnPrevious()
    {
        this._viewLv = Mathf.Max(this._viewLv - 1, this._minLv);
        this.SetupViewContent();
    }

    private void SetupViewContent()
    {
        this.SetGague(this._viewLv);
        this.SetBenefit();
        this.SetMoveContentButton();
    }

    void SetBenefit()
    {
        this.SetBenefitList(this._viewLv);
        this.SetBenefitTitle(this._viewLv);
    }

    void SetBenefitList(int lv)
    {
        var baseData = this._baseData.Find((o) => o.Guild_Level == lv);
        // Level 0 has no banquet row here, so level 1's banquet data is used instead.
        var banquetData = lv!= 0 ? this._banquetData.GetData(lv) : this._banquetData.GetData(1);

        var descList = new List<string>();

        // Each benefit line is added only when its value is positive, so zero values produce no
        // line.
        if (0 < baseData.Guild_Member_Count)
            descList.Add(DataString.GetUIString("guild_develop_benefit_3", "<>value<>", baseData.Guild_Member_Count.ToString()));
        if (0 < baseData.Guild_Sub_Master)
            descList.Add(DataString.GetUIString("guild_develop_benefit_4", "<>value<>", baseData.Guild_Sub_Master.ToString()));
        if (0 < baseData.Honorary_Guild_Member)
            descList.Add(DataString.GetUIString("guild_develop_benefit_5", "<>value<>", baseData.Honorary_Guild_Member.ToString()));
        if (0 < baseData.LevelEff_ExpBonus)
            descList.Add(DataString.GetUIString("guild_develop_benefit_6", "<>value<>", baseData.LevelEff_ExpBonus.ToString()));

        if (0 < baseData.Guild_Level)
            descList.Add(DataString.GetUIString("guild_develop_benefit_8", "<>value<>", baseData.Guild_Level.ToString()));
        if (0 < banquetData.Reward_Item_Count)
            descList.Add(DataString.GetUIString("guild_develop_benefit_9", "<>value<>", banquetData.Reward_Item_Count.ToString()));
        if (0 < baseData.LevelEff_GcBonus)
            descList.Add(DataString.GetUIString("guild_develop_benefit_11", "<>value<>", baseData.LevelEff_GcBonus.ToString()));


        // This line is always added, so the list never comes out empty.
        descList.Add(DataString.GetUIString("guild_develop_benefit_10"));

        // Every pooled label is hidden first, and GetBenefitLabel then brings back one per line,
        // cloning more only when the pool runs short.
        this._benefitLabelList.ForEach((o) => BLUtils.SetGameObjectActive(o, false));

        for (int i = 0; i < descList.Count; i++)
        {
            BLUtils.SetLabelText(this.GetBenefitLabel().GetComponentInChildren<UILabel>(), descList[i]);
        }

        this._scrollView.ResetPosition();
        this._grid.Reposition();
    }

    void SetBenefitTitle(int lv)
    {
        BLUtils.SetLabelText(this._benefitTitle, DataString.GetUIString("guild_gong_Lv","<>value<>", lv.ToString()));
    }

    void SetGague(int lv)
    {
        // At the top level there is no next level to aim for, so the gauge is hidden and the next
        // level's row is never looked up.
        var isMax = this._maxLv <= lv;
        BLUtils.SetGameObjectActive(this._gague.gameObject, !isMax);

        if (isMax)
            return;

        // 서버에서 최대는 넉넉하게
        // 기부도 여유 공간 
        var currentLvNeed = this._baseData.Find((o) => o.Guild_Level == lv).Need_Guild_Contribution;
        // Progress counts only contribution earned above the current level's requirement. For
        // example, with 1000 needed for this level, 2500 for the next and a total of 1800, cur is
        // 800 and goal is 1500.
        var cur = (this._contributionData != null ? this._contributionData.guild_total_contribution : 0) - currentLvNeed;
        var goal = this._baseData.Find((o) => o.Guild_Level == lv + 1).Need_Guild_Contribution - currentLvNeed; 

        // cur is clamped to the range 0 to goal, so a total above the next threshold shows a full
        // bar and one below this level's need shows an empty bar. With 800 of 1500 the value is
        // about 0.53.
        if (cur > goal)
            cur = goal;
        else if (cur < 0)
            cur = 0;

        this._gague.value = cur / (float)goal;
        BLUtils.SetLabelText(this._expInfo, string.Format("{0} / {1}",BLUtils.SetCommaString(cur), BLUtils.SetCommaString(goal)));
    }

    void SetMoveContentButton()
    {
        this._moveContentButton.ForEach((o) =>
        {
            // The left button hides at the minimum level, and every other direction hides at the
            // maximum.
            if (o._where == eUnitDir.left)
            {
                BLUtils.SetGameObjectActive(o._button, this._viewLv != this._minLv);
            }
            else
            {
                BLUtils.SetGameObjectActive(o._button, this._viewLv != this._maxLv);
            }
        });
    }

    GameObject GetBenefitLabel()
    {
        // Reuses the first inactive pooled label, and only creates a copy under the grid when
        // every pooled label is in use.
        var target = this._benefitLabelList.Find((o) => !o.activeSelf);
        if (null == target)
        {
            target = BLUtils.CopyGameObjectWithParent(this._benefitLabel, this._grid.gameObject);
            this._benefitLabelList.Add(target);
        }
        BLUtils.SetGameObjectActive(target, true);
        return target;
    }
}
