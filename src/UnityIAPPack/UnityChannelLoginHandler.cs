namespace UnityIAPPack
{
    /// <summary>
    /// Login handler of the Unity channel store; SDKIAPModule keeps a field of it and sets none.
    /// </summary>
    public class UnityChannelLoginHandler
    {
    }
}
