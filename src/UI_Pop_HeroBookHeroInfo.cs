/*
 * A hero book detail popup for one hero. Setup must run SetupHeroBaseData first, because every
 * later step reads _heroData and _baseData. CreateStat must build _unitStats before
 * SetDetailTabStatus reads it. The tab toggles switch panels by index, and the button handlers
 * hide this popup before opening the hero dungeon, the hero info screen or the preview.
 */
using System.Collections.Generic;
using UnityEngine;
using Model;

public class UI_Pop_HeroBookHeroInfo : UIBaseModel_SkillInfo {

    #region Inspecotr를 통해 설정
    [SerializeField]
    public UILabel _labelHeroExplain;

    [SerializeField]
    public UILabel _labelHeroName;

    [SerializeField]
    public UILabel _labelMoreInformation;

    [SerializeField]
    public UISprite _sprHeroIllust;

    [SerializeField]
    public List<UILabel> _heroExplains;

    [SerializeField]
    public List<UILabel> _HeroBasicStatList;

    [SerializeField]
    public List<UILabel> _HeroStatBaseList;

    [SerializeField]
    public List<UILabel> _HeroStatEquipmentList;

    [SerializeField]
    public List<UILabel> _HeroStatBuffList;

    public List<UIStatProperty> _propertyList;

    public GameObject _btnGoHeroDungeon;

    public GameObject _btnDisable;

    public GameObject _noUse;

    public GameObject[] _panels;

    public UIGagueInfo _pieceInfo;

    public GameObject[] _heroStar;

    public UILabel _labelPromotionName;

    public UIScrollView _scroll;

    public StatusGraph _graph;

    public UISkillIconModel _leaderSkill;

    public UIUnitEtcInfo UIUnitEtcInfo;

    #endregion

    /// <summary>
    /// These are the stats whose combined totals fill _HeroBasicStatList, in this order. Each one
    /// must also be in _detailStatOrderList, or the statDatas lookup fails.
    /// </summary>
    static List<eProperty> _totalStatOrderList = new List<eProperty>()
    {
        eProperty.MaxHp,
        eProperty.P_Atk,
        eProperty.M_Atk,
        eProperty.P_Def,
        eProperty.M_Def,
    };

    /// <summary>
    /// The row order for the three per-slot label lists. Row i writes index i of each list, so
    /// every list needs at least 16 labels.
    /// </summary>
    static eProperty[] _detailStatOrderList = new eProperty[] {
        eProperty.MaxHp,
        eProperty.P_Atk,
        eProperty.P_Crit_Run_Rate,
        eProperty.P_Crit_Rate,
        eProperty.P_Penetration,
        eProperty.P_Def,
        eProperty.P_Resist,
        eProperty.M_Atk,
        eProperty.M_Crit_Run_Rate,
        eProperty.M_Crit_Rate,
        eProperty.M_Penetration,
        eProperty.M_Def,
        eProperty.M_Resist,
        eProperty.MaxMp,
        eProperty.AtkSpeed,
        eProperty.MoveSpeed,
    };
    


    private QueryForm.HeroInfoData _heroData;
    private DataForm.BaseStats _baseData;

    private UnitStat _unitStats;
    public float _abilityLabelHeight = 35;

    /// <summary>
    /// Each value doubles as an index into _panels: panel i is shown when (eTabType)i equals the
    /// chosen tab, so the _panels order must follow this enum.
    /// </summary>
    public enum eTabType{
        status,
        story,
        detailInfo,
        useInfo,
    }

    /// <summary>
    /// The order matters. Base data is loaded first, then UnitStat is created, and only then are
    /// the stat tab and the rest filled.
    /// </summary>
    public void Setup(QueryForm.HeroInfoData heroInfo, bool poweredAllColor = false) {

        SetupHeroBaseData(heroInfo);
        CreateStat(_baseData);
        SetHeroExplain();
        SetDetailTabStatus();
        SetupHeroExplains();
        
        SetHeroStatusGraph();
        
        SetPromotionName((ePromotion)_heroData._heroInfo.hero_grade);

        SetCommonInfo(poweredAllColor);

        SetSkills(_baseData, _heroData, true);
        
        SetLeaderSkill((eUnitName)heroInfo._heroInfo.hero_seq);

        UIUnitEtcInfo.SetUpUI(_baseData.Tier, _baseData.Element, _baseData.Role_Idx);
    }

    public void SetLeaderSkill(eUnitName unitName) {
        _leaderSkill.SetLeaderSkill(unitName ,true);
    }

    void SetCommonInfo(bool poweredAllColor = false)
    {
        // Common
        SetHeroName();
        SetBackGround();
        SetNoExistUnit(poweredAllColor);
        
        SetPieceInfo();
        SetBtn();
        SetupUnitIconInfos();
    }

    /// <summary>
    /// If the star table has no next row, the gauge is left untouched. When the next row's Idx
    /// equals the current star count, only the owned soul count is shown and the bar stays at 0.
    /// Otherwise the bar is owned divided by cost: 30 owned against a cost of 50 gives 0.6 and text
    /// like "30 / 50".
    /// </summary>
    private void SetPieceInfo() {

        int haveStar = _heroData._heroInfo.hero_star;
        Hero_StarGrade_Base nextStarInfo = GameData.GetStarInfoTable().GetNext(_heroData._heroInfo.hero_star);
        if (nextStarInfo == null) { return;}

        float progressBarValue = 0;
        string gagueText;
        // 별 갯수가 6개라면.
        if (nextStarInfo.Idx == haveStar){
            gagueText = string.Format("{0} ", BLUtils.SetCommaString(BLUtils.GetSoulHaveCount(_heroData._heroInfo.hero_soul_water)));
        }else{
            progressBarValue = BLUtils.GetSoulHaveCount(_heroData._heroInfo.hero_soul_water) / (float)nextStarInfo.SoulStone_Cost;
            gagueText = string.Format("{0} / {1}", BLUtils.SetCommaString(BLUtils.GetSoulHaveCount(_heroData._heroInfo.hero_soul_water)), BLUtils.SetCommaString(nextStarInfo.SoulStone_Cost));
        }

        if (_pieceInfo) {
            _pieceInfo.Setup(progressBarValue, gagueText);
        }


    }

    void SetPanels(eTabType tabType){
        
        // The scroll is reset first, so a newly shown tab starts at the top.
        _scroll.ResetPosition();
        
        for (int i = 0; i < _panels.Length; i++) {
            BLUtils.SetGameObjectActive(_panels[i], (eTabType)i == tabType);
        }
    }

    public void TabStatus(bool inChecked) {
        // Toggles also fire when they are unchecked; those calls are ignored, so only the newly
        // checked tab switches panels.
        if(inChecked) SetPanels(eTabType.status);
    }

    public void TabStory(bool inChecked) {
        if(inChecked) SetPanels(eTabType.story);
    }

    public void TabDetailInfo(bool inChecked) {
        if(inChecked) SetPanels(eTabType.detailInfo);
    }

    public void TabUseInfo(bool inChecked) {
        if(inChecked) SetPanels(eTabType.useInfo);
    }

    public void SetNoExistUnit(bool poweredAllColor = false) {

        // The illustration is grayed only when the hero is not owned and poweredAllColor is false.
        // Nothing here restores the color.
        if ( false == poweredAllColor && null == QueryData._HeroInfo.FindHeroInfoUnitName(_heroData._heroInfo.hero_seq) ) {
            _sprHeroIllust.SetupShaderGrayScale();
        }
    }

    void SetupHeroBaseData(QueryForm.HeroInfoData herodata) {
        
        _heroData = herodata;
        _baseData = GameData.GetTable<DataTable.Stats>().GetData(herodata._heroInfo.hero_seq);
    }

    void SetBtn()
    {
        BLUtils.SetGameObjectActive(_btnDisable, false);
        BLUtils.SetGameObjectActive(_noUse, false);
        BLUtils.SetGameObjectActive(_btnGoHeroDungeon, true);
    }

    void SetBackGround() {

        BLUtils.SetHeroIllustSprite(_sprHeroIllust, (eUnitName)_heroData._heroInfo.hero_seq);
    }

    // 능력치 생성
    void CreateStat(DataForm.BaseStats tableInfo) {
        _unitStats = new UnitStat(tableInfo.Unit_Idx, _heroData, true);
    }

    void SetHeroStatusGraph() {

        if (_graph != null) {

            // The graph is drawn from the raw base table values, not from the UnitStat totals.
            _graph.DrawStatusGraph(
            _baseData.M_Def,
            _baseData.P_Def,
            _baseData.HP,
            _baseData.M_Atk,
            _baseData.P_Atk);
        }


    }

    void SetHeroName()
    {
        _labelHeroName.text = _baseData._UnitName;
    }

    void SetHeroExplain()
    {
        _labelHeroExplain.text = _baseData._UnitExplain;
    }

    /// <summary>
    /// For each of the 16 rows, "others" is the sum of the passive and jewel slots. Totals are kept
    /// only for the five summary stats. N2 formatting turns 1234.5 into "1,234.50" under a culture
    /// that uses commas.
    /// </summary>
    void SetDetailTabStatus() {

        List<eProperty> unitOrders = _totalStatOrderList;
        eProperty[] unitOrders2 = _detailStatOrderList;

        Dictionary<eProperty, float> statDatas = new Dictionary<eProperty, float>();

        for (int i = 0; i < unitOrders2.Length; i++)
        {
            float baseStat = _unitStats.GetStatValue(EnumStatSlot.base_slot, unitOrders2[i]);
            float gearStat = _unitStats.GetStatValue(EnumStatSlot.gear_slot, unitOrders2[i]);
            float othersStat = _unitStats.GetStatValue(EnumStatSlot.passive_slot, unitOrders2[i]) +
                               _unitStats.GetStatValue(EnumStatSlot.jewel_slot, unitOrders2[i]);
           
            if (unitOrders.Contains(unitOrders2[i]))
            {
                statDatas.Add(unitOrders2[i], baseStat + gearStat + othersStat);
            }

            CreateStatLabel(string.Format("{0:N2}", baseStat),
                            string.Format("{0:N2}", gearStat),
                            string.Format("{0:N2}", othersStat),
                            i);
        }

        for (int i = 0; i < unitOrders.Count; i++)
        {
            BLUtils.SetLabelText(_HeroBasicStatList[i], string.Format("{0:N2}", statDatas[unitOrders[i]]));
        }

        // NGUI color tags color the second and third lines of the combined text.
        BLUtils.SetLabelText(_labelMoreInformation, string.Format("{0}\n[75BFDEFF]{1}\n[EC5D62FF]{2}",
                                                                DataString.GetUIString("hero_stat_Info1"),
                                                                DataString.GetUIString("hero_stat_Info2"),
                                                                DataString.GetUIString("hero_stat_Info3")));
        // Each property item must use one of the five summary stats, or the lookup throws. Items
        // whose total is zero or negative keep their previous display.
        _propertyList.ForEach(obj =>
        {
            float stat = statDatas[obj.statProperty];

            if (stat > 0)
            {
                obj.Setup(stat);
            }
        });


    }

    private void CreateStatLabel(string labelBaseText, string labelEquipmentText, string labelBuffText, int index)
    {
        _HeroStatBaseList[index].text = labelBaseText;
        _HeroStatEquipmentList[index].text = labelEquipmentText;
        _HeroStatBuffList[index].text = labelBuffText;
    }

    private void SetupHeroExplains() {

        var texts = GameData.GetTable<DataTable.HeroExplains>().GetData(_heroData._heroInfo.hero_seq);

        // At most seven lines are written, capped by the number of labels. The table row must have
        // an entry for each index used.
        for (int i = 0; i < 7; i++) {

            if (i >= _heroExplains.Count)
            {
                break;
            }

            _heroExplains[i].text = texts[i];
        }

        
    }

    #region 버튼 이벤트

    public void OnClickHeroDungeonReady()
    {
        // The dungeon opens only for an owned hero; otherwise an error dialog is shown.
        if (false == QueryData._HeroInfo.HaveHero(_heroData._heroInfo.hero_seq)) {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("hero_dungeon_enter_error"));
            return;
        }
        
        BLUtils.SetGameObjectActive(gameObject, false);
        UIManager._Instance.CreateHeroStage(_heroData._heroInfo.hero_seq);
    }

    private void SetupUnitIconInfos() {

        Hero_StarGrade_Base starData = GameData.GetStarInfoTable().GetData(_heroData._heroInfo.hero_star);
        // The first starData.Star objects are shown. For example, Star 3 with six objects
        // activates indices 0 to 2.
        for (int i = 0; i < _heroStar.Length; i++)
        {
            _heroStar[i].SetActive(i < starData.Star);
        }
    }

    public void SetPromotionName(ePromotion promotion, bool usebracket = true )
    {
        DataTable.Promotion table = GameData.GetTable<DataTable.Promotion>();

        // With brackets, a promotion name such as "Knight" becomes "[Knight]".
        string text = usebracket ? string.Format("[{0}]", table.GetPromotionName(promotion)) : table.GetPromotionName(promotion);
        BLUtils.SetLabelText(_labelPromotionName, text);
    }

    public void OnClickGoHero()
    {
        // This popup is hidden and the hero info UI is created before the UIPopLoading scene is
        // loaded.
        gameObject.SetActive(false);
        UIManager._Instance.CreateHeroInfo(_heroData);
        SceneLoader.LoadScene(eBLSceneName.UIPopLoading);
    }

    public void OnClickPreview() {

        UIManager._Instance.CreateHeroBookPreView((eUnitName)_heroData._heroInfo.hero_seq);
    }


    #endregion

}
