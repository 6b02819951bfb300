
/// <summary>
/// Daily dungeon stage info that adds nothing to UI_Pop_StageInfoDailyBase.
/// </summary>
public class UI_Pop_StageInfoTowerOfMarch : UI_Pop_StageInfoDailyBase
{
}
