/// <summary>
/// Two identical extension methods that return an enum value's underlying number through
/// Convert.ToInt32.
/// </summary>
public static class EnumEx
{
    public static int ToIntValue<T>(this T value) where T : System.Enum
    {
        return System.Convert.ToInt32(value);
    }

    public static int ToInt<T>(this T value) where T : System.Enum
    {
        return System.Convert.ToInt32(value);
    }
}
