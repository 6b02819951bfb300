/// <summary>
/// Holds a whisper partner's nickname and user auth ID as strings.
/// </summary>
public struct WhisperData
{
    public string _nickName;
    public string _userAuthId;
}
