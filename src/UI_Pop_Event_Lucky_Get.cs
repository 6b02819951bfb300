/// <summary>
/// 17.01.28 럭키 젬 활용 이벤트 획득 결과
/// </summary>
public class UI_Pop_Event_Lucky_Get : UIBaseModel
{
    public UILabel _rewardCountTextLabel;
    public UILabel _rewardInfoTextLabel;

    /// <summary>
    /// Called by the lucky gem popup right after Create with the gems gained, which are shown
    /// comma-formatted above a fixed info string.
    /// </summary>
    public void Setup(int rewardCnt)
    {
        SetUpUI(rewardCnt);
    }
    
    public void OnClick_Confirm()
    {
        BtnPopUpBack();
    }
    
    private void SetUpUI(int rewardCnt)
    {
        BLUtils.SetLabelText(_rewardCountTextLabel, BLUtils.SetCommaString(rewardCnt));
        BLUtils.SetLabelText(_rewardInfoTextLabel, DataString.GetUIString("guild_bonus_bonus_reward_2"));
    }
}
