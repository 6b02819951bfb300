using System.Dynamic;
using UnityEngine;
using DataTable;
using Model;

/// <summary>
/// Static entry point for the UI and base string tables.
/// </summary>
public class DataString : SingletonMono<DataString>
{
    public static StringTable_UI _UIString = new StringTable_UI();
    public static StringTable_Base _BaseString = new StringTable_Base();

    static bool _isLoadAllTable_Complete = false;
    public static bool _IsLoadAllTable_Complete => _isLoadAllTable_Complete;

    public DataString() { }

    /// <summary>
    /// bPowered forces a reload even after a load has already finished.
    /// </summary>
    public void LoadAllTable(bool bPowered = false)
    {
        if (_isLoadAllTable_Complete && !bPowered)
            return;

        _UIString.Set();
        _BaseString.Set();

        _isLoadAllTable_Complete = true;
    }

    public void ResetUIString()
    {
        _UIString.Reset();
    }

    public void Reset()
    {
        _UIString.Reset();
        _BaseString.Reset();
    }

    /// <summary>
    /// These helpers return an empty string when the index is missing.
    /// </summary>
    public static string GetTutorialString(int stringIndex)
    {
        return _BaseString.GetString(eStringTableName.String_Tutorial, stringIndex);
    }

    public static string GetScenarioString(int stringIndex)
    {
        return _BaseString.GetString(eStringTableName.String_Scenario_Text, stringIndex);
    }

    public static string GetSubScenarioString(int stringIndex)
    {
        return _BaseString.GetString(eStringTableName.String_Scenario_Sub_Text, stringIndex);
    }
    
    /// <summary>
    /// 클라이언트에만 있는 ui string 가져오기. Kor,Eng,Eng_RT...등등 현재언어로 가져옴
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static string GetUIString(string key)
    {
        // The placeholder key gets fixed placeholder text and skips the table lookup.
        if (key == ConstValues.Normal._strUINoKey)
            return "ui스트링필요";

        return _UIString.GetData(key);
    }

    /// <summary>
    /// key,value key,value값으로 넘겨주면 스트링 값 replace
    /// 1={원하는 값} 을 키는 1로 값은 {원하는 값}으로 넣어주세요
    /// </summary>
    /// <param name="key">Ui string key</param>
    /// <param name="values">values는 key,value 순으로 넘겨야함(짝수갯수).1,2,3 이런식으로 하면 짝수만큼만 replace해줌</param>
    /// <returns></returns>
    public static string GetUIString(string key, params string[] values)
    {
        string contents = _UIString.GetData(key);

        // i + 1 < Length drops a trailing unpaired value; for example, with three values only the
        // first pair is replaced.
        for (int i = 0; i + 1 < values.Length; i += 2)
        {
            contents = contents.Replace(values[i], values[i + 1]);
        }

        return contents;
    }
    
    public static string GetLeaderSkillString(int skillIdx, int stringIdx, params string[] values)
    {
        string content = _BaseString.GetString(eStringTableName.String_Leader_Skill,  stringIdx);

        // i + 1 < Length drops a trailing unpaired value, so an odd number of values replaces only
        // the complete pairs.
        for (int i = 0; i + 1 < values.Length; i += 2)
        {
            content = content.Replace(values[i], values[i + 1]);
        }
        return content;            
    }        
}
