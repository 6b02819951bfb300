/// <summary>
/// The language the game shows. Korean unless set otherwise; other languages fall back as the
/// string tables decide.
/// </summary>
public static class LangManager
{
    static eLangType _selectLanguageType = eLangType.Kor;

    public static eLangType GetSelectLanguageType()
    {
        return _selectLanguageType;
    }

    public static int GetLanguageTypeIdx()
    {
        return (int)_selectLanguageType;
    }

    public static string GetLanguageTypeString()
    {
        return _selectLanguageType.ToString();
    }

    public static string GetStr(string key)
    {
        return DataString.GetUIString(key);
    }
}
