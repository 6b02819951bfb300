/// <summary>
/// Editor device helper that only overrides the country code with a fixed string.
/// </summary>
public class DeviceHelperEditor : DeviceHelperBase
{
    public DeviceHelperEditor()
    { }

    public override string GetCountryCode()
    {
        return "editor_kr";
    }
}
