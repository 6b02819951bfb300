using Common;
using System;
#if !ENABLE_AB
using SimpleJSON;
#endif
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.Purchasing;

[Serializable]
public class SheetBase
{
    public SheetBase()
    {

    }
}

public class CSVLoader<BaseMode> where BaseMode : new()
{
    private List<BaseMode>              sheetes;

    public List<BaseMode>               _Tables { get { return sheetes; } }

    private char                        checkArray = '|';
    public char                         checkElement = '^';

    public List<BaseMode> Deserialize(string tableName)  //csv, xml
    {
        Load(tableName);
        return sheetes;
    }

    public void Save(string tableName, string tablePath)
    {
        byte[] src = File.ReadAllBytes(GetFilePath(tableName));

        StreamWriter input = new StreamWriter(tablePath);
        input.BaseStream.Write(src, 0, src.Length);
        input.Close();
    }

    public List<BaseMode> PreLoadCSV(string tableName)
    {
        string dummyFolder = "LocalData/" + tableName;
        string csvString = string.Empty;

        var textAsset = UnityEngine.Resources.Load<UnityEngine.TextAsset>(dummyFolder);
        if(textAsset != null)
        {
            csvString = textAsset.text;
        }

        string[] arr = ReplaceSpecialText(csvString).Split(checkArray);

        sheetes = new List<BaseMode>();

        for (int i = 0, length = arr.Length; i < length; i++)
        {
            var sp = arr[i].Split(checkElement);
            BaseMode ele = new BaseMode();
            ParseLine(tableName, sp, ele);
            sheetes.Add(ele);
        }

        return sheetes;
    }

    private void Load(string tableName)
    { 
        string[] arr = ReplaceSpecialText(GetCSVString(tableName)).Split(checkArray);

        sheetes = new List<BaseMode>();

        for (int i = 0, length = arr.Length; i < length; i++)
        {
            var sp = arr[i].Split(checkElement);
            BaseMode ele = new BaseMode();
            ParseLine(tableName, sp, ele);
            sheetes.Add(ele);
        }
    }

    public string[]       GetCSVStringArr(string tableName)                     { return ReplaceSpecialText(GetCSVString(tableName)).Split(checkArray); }

    private string ReplaceSpecialText(string str)
    {
        return str.Replace("\"", string.Empty);
    }

    private string GetCSVString(string tableName) { return System.Text.Encoding.UTF8.GetString(File.ReadAllBytes(GetFilePath(tableName))); }
    public string GetFilePath(string tableName)
    {
        string fullPath = Path.Combine(BLUtils.GetGameDataSavePath(), tableName + ".json");
        if (File.Exists(fullPath) == false)
        {
            BLUtils.CreateDialoguePop("< File Not Exist >\n " + fullPath);
            return string.Empty;
        }

        return fullPath;
    }

    private void ParseLine(string tableName, object[] source, object dst)
    {
        int i = 0;
        i = 0;

        try
        {
            int index = 0;
            PropertyInfo[] pis = dst.GetType().GetProperties();
            for (i = 0; i < pis.Length; i++)
            {
                if (pis[i] != null)
                {
                    var t = Nullable.GetUnderlyingType(pis[i].PropertyType) ?? pis[i].PropertyType;

                    object value = (source[index] != null) ? Convert.ChangeType(source[index], t) : null;
                    pis[i].SetValue(dst, value, null);
                    index++;
                }
            }
        }
        catch (Exception e)
        {
            var errorMessage = tableName + ": line = " + i + "--> CSV Parse Error : " + e.ToString();

            BLUtils.CreateDialoguePopErrorConfirm(errorMessage,
                (result) =>
                {
                    BLUtils.ExitProgrgram();
                });

            throw e;
        }
    }

    public static bool IsExistFile(string tableName)
    {
        string fullPath = Path.Combine(BLUtils.GetGameDataSavePath(), tableName + ".json");
        return File.Exists(fullPath);
    }
}
