/*
 * Shows the guild level-up popup. Setup formats the current guild level into the label, stores the
 * current guild info as _oldGuildInfo, and plays the level-up sound.
 */
using QueryForm;

public class GuildLevelUp : GuildPopBase
{
    public UILabel _levelTextLabel;

    public override void Create(System.Action exitCallback)
    {
        base.Create(exitCallback);
    }

    public void Setup()
    {
        string label = BLUtils.SetCommaString(QueryData._Guild._guildInfo.level);
        string text = DataString.GetUIString("guild_gong_Lv", "<>value<>", label);
        QueryData._Guild._oldGuildInfo = QueryData._Guild._guildInfo;
        BLUtils.SetLabelText(_levelTextLabel, text);
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.LevelUp);
    }
}
