/*
 * Normal dungeon stage info that reloads the saved party from local data under the general hero
 * save key.
 */
using ConstValues;

public class UI_Pop_StageInfoNormalDungeon : UI_Pop_StageInfoComp
{
    public override void SetUp(UIPopStageInfo uiStageInfo)
    {
        base.SetUp(uiStageInfo);
    }

    protected override string GetSaveKey()
    {
        return FileSave._file_save_select_Hero_Key;
    }

    protected override void SetSavedHero()
    {
        SetSavedHeroLocalData();;
    }
}
