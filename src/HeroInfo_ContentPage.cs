/*
 * Fills a hero detail page from one HeroInfoData record. Setup stores the hero and looks up its
 * base stats in the Stats table by hero_seq, so it must run before SetUI or RefreshUI. Those two
 * run the same chain of setters for stats, experience, war point, spine, icon and stars, stat
 * graph, skills, leader skill and element/role text. RefreshUI first re-reads the hero from
 * QueryData, so it shows changes made elsewhere. Awake builds the skill tooltip control, and Start
 * wires the first three skill icons to it.
 */
using DataTable;
using PacketModel;
using QueryForm;
using UIDataModel;
using UnityEngine;

public class HeroInfo_ContentPage : UIContentPage
{
    public GameObject _toolTipPrefab;
    public GameObject _toolTipAnchor;

    public UnitIconModelBase _unitIconModel;
    
    public UIGagueInfo _expInfo;
    public UILabel labelWarPoint;


    public GameObject anchorHeroSpine;   // HeroSpine의 위치
    public UIHeroSpine uiHeroSpine;
    /// <summary>
    /// Star objects in display order; the first N are shown, where N is the star count from the
    /// star table.
    /// </summary>
    public GameObject[] _heroStar;

    public StatusGraph _graph;
    /// <summary>
    /// Each entry is filled from the same full array of total stat values.
    /// </summary>
    public System.Collections.Generic.List<UIStatProperty> _propertyList;

    /// <summary>
    /// Start reads entries 0 to 2, so the list needs at least three icons; SetSkillIcon indexes it
    /// with the slot returned by the tooltip control.
    /// </summary>
    public System.Collections.Generic.List<UISkillIconModel> _activeSkillList;
    public UISkillIconModel _leaderSkill;
    public UILabel _unitElementAndRoleText;

    /// <summary>
    /// Rebuilt by CreateStat on every SetUI or RefreshUI; GetWarPoint reads it, so CreateStat has
    /// to run first.
    /// </summary>
    private UnitStat _stats;
    /// <summary>
    /// Created in Awake, then cleared and refilled by each SetActiveSkill call.
    /// </summary>
    private UISkillToolTipControl _skillInfos;

    private HeroInfoData _HeroData { get; set; }
    private DataForm.BaseStats _BaseStatsInfo { get; set; }

    private DataForm.BaseStats GetTableBaseStat(eUnitName name)
    {
        return GameData.GetTable<DataTable.Stats>().GetData(name);
    }

    private void Awake()
    {
        _skillInfos = new UISkillToolTipControl();
        _skillInfos.Init(_toolTipPrefab, _toolTipAnchor);
    }

    private void Start()
    {
        // onPress fires on both press and release, and the isPress flag is passed through to the
        // tooltip control.
        UIEventListener.Get(_activeSkillList[0].gameObject).onPress += this.Click_Slot1;
        UIEventListener.Get(_activeSkillList[1].gameObject).onPress += this.Click_Slot2;
        UIEventListener.Get(_activeSkillList[2].gameObject).onPress += this.Click_Slot3;
    }

    public override void Init(eHeroInfoContentPage page)
    {
        base.Init(page);
    }

    public override void Setup(HeroInfoData data, eItem_Parts_Idx parts)
    {
        _HeroData = data;
        _BaseStatsInfo = GetTableBaseStat((eUnitName)_HeroData._heroInfo.hero_seq);
    }

    private void SetLeaderSkill()
    {
        _leaderSkill.SetLeaderSkill((eUnitName)_HeroData._heroInfo.hero_seq, true);
    }
    
    public void Click_Slot1(GameObject obj, bool isPress)
    {
       SkillClick(isPress, GetSkillIndex(eSkillSlot.slot01));
    }

    public void Click_Slot2(GameObject obj, bool isPress)
    {
        SkillClick(isPress, GetSkillIndex(eSkillSlot.slot02));
    }

    public void Click_Slot3(GameObject obj, bool isPress)
    {
        SkillClick(isPress, GetSkillIndex(eSkillSlot.slot03));
    }

    private int GetSkillIndex(eSkillSlot slot)
    {
        // Turns the slot's enum value into a zero-based list index, so a value of 1 gives index 0.
        return (int)slot - 1;
    }

    private void SkillClick(bool isPress, int slotIdx)
    {
        _skillInfos.ShowSkillToolTip(isPress, slotIdx, 970);
    }

    private void SetActiveSkill()
    {
        // Clearing first keeps repeated SetUI or RefreshUI calls from piling up skill entries.
        _skillInfos.ClearInfo();

        for (int i = 0; i < _HeroData._heroSkillList.Count; i++)
        {
            HeroSkill skill = _HeroData._heroSkillList[i];

            // Skills that BLUtils does not treat as active are skipped and get no icon.
            if (BLUtils.IsActiveSkill(skill))
            {
                SetSkill((eUnitName)_HeroData._heroInfo.hero_seq, skill.skill_index, skill.skill_level, _HeroData);
            }
        }
    }

    /// <summary>
    /// Table에 등록된 스킬을 index에 맞게 세팅
    /// </summary>
    private void SetSkill(eUnitName unitName, int skillIdx, int skillLV, HeroInfoData heroInfoData)
    {
        int idx = _skillInfos.AddInfo(unitName, skillIdx, skillLV, heroInfoData, false, true);
        // A negative index means AddInfo gave the skill no slot, so no icon is set.
        if (idx >= 0) { 
            SetSkillIcon(idx, _skillInfos.GetIconName(unitName, skillIdx), skillLV);
        }
    }

    /// <summary>
    /// 스킬 아이콘 셋팅
    /// </summary>
    private void SetSkillIcon(int slotIdx, string sprite, int level)
    {
        // The third argument is true exactly when the skill level is 0.
        _activeSkillList[slotIdx].SetActiveSkill(sprite, level, level == 0);
    }

    public override void SetUI()
    {
        Setting();
    }

    public void Setting()
    {
        // CreateStat comes first because SetWarPoint reads the UnitStat it builds.
        CreateStat();
        SetExp();
        SetWarPoint();
        SetHeroSpine();
        SetupUnitIconInfos();
        SetHeroStatusGraph();
        SetActiveSkill();
        SetLeaderSkill();
        SetHeroRoleAndElement();
    }
    
    private void SetHeroRoleAndElement()
    {
        var stat = GameData.GetTable<Stats>().GetData((eUnitName)_HeroData._heroInfo.hero_seq);
        // Shows "element/role": the element's UI string, then the role string for the same hero.
        _unitElementAndRoleText.text = $"{DataString.GetUIString(BLUtils.GetElementText(stat.Element))}/{BLUtils.GetRoleString((eUnitName)_HeroData._heroInfo.hero_seq)}";
    }

    private void SetHeroStatusGraph()
    {
        // The graph is optional, and a null reference skips the drawing.
        if (_graph != null)
        {
            // The graph uses the table's base stats, not the UnitStat totals shown in the labels.
            _graph.DrawStatusGraph(_BaseStatsInfo.M_Def, _BaseStatsInfo.P_Def, _BaseStatsInfo.HP, _BaseStatsInfo.M_Atk, _BaseStatsInfo.P_Atk);
        }
    }

    private void SetupUnitIconInfos()
    {
        _unitIconModel.Setup(_HeroData, 0);
        _unitIconModel.SetPromotionName((ePromotion)_HeroData._heroInfo.hero_grade, true);
        _unitIconModel.SetHeroFaceAni((eUnitName)_HeroData._heroInfo.hero_seq, true);

        var _star = GameData.GetStarInfoTable().GetData(_HeroData._heroInfo.hero_star);
        for (int i = 0; i < _heroStar.Length; i++)
        {
            // With a star count of 3 and five star objects, objects 0 to 2 are shown and 3 and 4
            // are hidden.
            _heroStar[i].SetActive(i < _star.Star);
        }
    }

    private void SetExp()
    {
        _expInfo.SetupExp(_HeroData);
    }

    private void SetWarPoint()
    {
        labelWarPoint.text = BLUtils.SetCommaString(this.GetWarPoint());
    }

    public int GetWarPoint()
    {
        return _stats.CalcWarPoint();
    }


    private void CreateStat()
    {
        // Each call replaces the previous UnitStat, so labels and war point follow the current
        // _HeroData.
        _stats = new UnitStat(_BaseStatsInfo.Unit_Idx, _HeroData, true);

        SetupStatLabels();
    }

    private void SetupStatLabels()
    {
        float[] statDatas = _stats.GetTotalStatValueAll();
        _propertyList.ForEach((UIStatProperty obj) =>
        {
            BLUtils.CreatUIProperty(statDatas, obj);
        });
    }

    private void SetHeroSpine()
    {
        uiHeroSpine.SetHeroSpine(anchorHeroSpine, _HeroData, _HeroData.GetUseWeaponSkinIndex(), 0, eUnitAnimation.finish_start);
    }

    private GameObject GetPopLayer()
    {
        return UIManager._Instance._UIParent;
    }

    public override void RefreshUI()
    {
        // Looks the hero up again by hero_seq in the shared list; _BaseStatsInfo keeps its Setup
        // value, which was keyed by the same hero_seq.
        _HeroData = QueryData._HeroInfo._HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == _HeroData._heroInfo.hero_seq);
        // Same steps in the same order as Setting, so CreateStat still comes before SetWarPoint.
        CreateStat();
        SetExp();
        SetWarPoint();
        SetHeroSpine();
        SetupUnitIconInfos();
        SetHeroStatusGraph();
        SetActiveSkill();
        SetLeaderSkill();
        SetHeroRoleAndElement();
    }

    private void isActiveController(bool isActive)
    {
        // The hide callback is optional; when it is null, nothing happens.
        if (_contentHideCallBack != null)
        {
            _contentHideCallBack.Invoke(isActive);
        }
    }

    public void Click_HeroIllust()
    {
        // Passes false to the hide callback before the illustration popup opens.
        isActiveController(false);
        UIManager._Instance.CreatePop_HeroBookHeroInfo(_HeroData, false);
    }
    
    public void Click_HeroCollection()
    {
       UIManager._Instance.CreatePop_HeroCollection(_HeroData);
    }

    public void OnClickRoleWithElementInfo()
    {
        UIManager._Instance.CreatePopRoleWithElementInfo();
    }
    
    public void OnClickLeaderSkillInfo()
    {
        UIManager._Instance.CreatePopLeaderSkillInfo((eUnitName)_HeroData._heroInfo.hero_seq);
    }
}
