using System;
using System.Collections;
using DataTable;
using Model;
using UIDataModel;
using QueryForm;
using UnityEngine;

/// <summary>
/// Shortcut panel for one hero's dungeon. Setup fills the portrait, name, dungeon name and
/// remaining daily plays, then picks how the hero's soul is obtained. Type 1 shows a grid of stage
/// rows whose clicks start play, and any other type shows a text description. Show and
/// HeroDungeonEnterBuy both rerun Setup with the stored hero index.
/// </summary>
public class UIPopHeroStageShortCut_HeroStage : UIBaseModel
{
    /// <summary>
    /// Hero index, used both as a table key and cast to eUnitName.
    /// </summary>
    public int _heroIdx;
    public UILabel _title;
    public GameObject _getSoulStage;
    public GameObject _getSoulOther;
    public UILabel _GetSoulOtherStr;
    public UILabel _unitNameLable;
    public UIBaseGrid _heroGrid;
    public UISprite _heroIllust;
    public GameObject _objBonusEvent;
    public UILabel _lblBonusValue;
    public UILabel _lblCount;
    public UILabel _dungeonName;
    /// <summary>
    /// Filled by isGetTypeStage and read by SetGetSoulOther, so isGetTypeStage must run before it.
    /// </summary>
    private Model.Hero_Dungeon_GetType type;

    public override void Show()
    {
        base.Show();
        this.Setup(this._heroIdx);
    }

    /// <summary>
    /// isGetTypeStage must run inside the condition before SetGetSoulOther, because it loads the
    /// type that method reads.
    /// </summary>
    public void Setup(int heroIdx)
    {
        this._heroIdx = heroIdx;
        this.SetHeroFaceBigIcon();
        this.SetUnitNameLabel((eUnitName) heroIdx);
        this.SetDungeonName((eUnitName) heroIdx);
        this.SetPlayCount(heroIdx);
        if (this.isGetTypeStage())
            this.SetGetSoulStage();
        else
            this.SetGetSoulOther();
        this.SetBonusEvent(this.GetBattleModeType());
    }

    private void SetPlayCount(int heroIdx)
    {
        // Shows remaining plays over the limit; for example, a limit of 3 with 1 play used prints
        // "2/3".
        float dayPlayNumber = GameData.GetBalanceTableValueByFloat("Hero_Dungeon_Day_Play_Number");
        float playCount = QueryData._HeroDungeonInfo.PlayCount(heroIdx);
        this._lblCount.text = string.Format("{0}/{1}", dayPlayNumber - playCount, dayPlayNumber);
    }

    private void SetDungeonName(eUnitName name)
    {
        DataForm.BaseStats data = GameData.GetTable<DataTable.Stats>().GetData(name);
        BLUtils.SetLabelText(this._dungeonName, DataString.GetUIString("Hero_Dungeon_Char_Name", "<>Value<>", data._UnitName));
    }

    private void SetUnitNameLabel(eUnitName name)
    {
        DataForm.BaseStats data = GameData.GetTable<DataTable.Stats>().GetData(name);
        BLUtils.SetLabelText(this._unitNameLable, data._UnitName);
    }

    private void SetHeroFaceBigIcon() => BLUtils.SetHeroFaceBigIcon(this._heroIdx, this._heroIllust, null);

    public void ClickBackBtn() => SingletonMono<AndroidBackKeyManager>.Instance.CurrentBackKey();

    private void SetGetSoulOther()
    {
        this._getSoulStage.SetActive(false);
        this._getSoulOther.SetActive(true);
        this._GetSoulOtherStr.text = DataString.GetUIString(this.type.Hero_GetType_Value);
    }

    private void SetGetSoulStage()
    {
        this._getSoulStage.SetActive(true);
        this._getSoulOther.SetActive(false);
        this.InitGrid();
        this.CreateGrid();
    }

    /// <summary>
    /// Reruns the whole Setup for the current hero, which refreshes the play count and the grid.
    /// </summary>
    public void HeroDungeonEnterBuy() => this.Setup(this._heroIdx);

    private bool isGetTypeStage()
    {
        this.type = GameData.GetTable<DataTable.Hero_Dungeon_GetType>().FindHeroGetTypeInfo(this._heroIdx);
        // Get type index 1 means the soul comes from stages; any other index shows the text held
        // in Hero_GetType_Value.
        return this.type.Hero_GetType_Idx == 1;
    }

    public void InitGrid()
    {
        // Resetting the delegate before adding keeps repeated Setup calls from stacking handlers,
        // so one click calls OnClickHero only once.
        this._heroGrid._onClickActionGameObject = (Action<GameObject>) null;
        this._heroGrid._onClickActionGameObject += new Action<GameObject>(this.OnClickHero);
    }

    /// <summary>
    /// Each grid item must carry a UI_Element_HeroDungeon component, which starts the stage.
    /// </summary>
    public void OnClickHero(GameObject go) => go.GetComponent<UI_Element_HeroDungeon>().OnClickPlayGame();

    public void CreateGrid()
    {
        ArrayList dataList = new ArrayList();
        // Copies the hero's stage list into an ArrayList because the grid takes that type.
        GameData.GetTable<DataTable.Hero_Dungeon_Base>().GetStageList_Stage(this._heroIdx).ForEach((Action<DataForm.StageInfo>) (obj => dataList.Add((object) obj)));
        this._heroGrid.SetData(dataList);
    }

    public void SetBonusEvent(eBattleModeType battleType)
    {
        // The bonus badge is visible only when the event info reports a bonus event for this
        // panel's battle mode.
        if (!QueryData._EventInfo.IsExistBonusEvent(battleType))
        {
            this._objBonusEvent.SetActive(false);
        }
        else
        {
            this._objBonusEvent.SetActive(true);
        }
    }
}
