/*
 * Holds two game-data version strings in static properties: the version recorded for downloaded
 * data on the device, and the version in a text asset inside the project. IsNewVersion compares a
 * server version with both, so the two load methods must run before it. Both versions are stored
 * as JSON-serialized strings.
 */
using Newtonsoft.Json;

public static class DBDataVersionManager
{
    public static string _DownLoadCSVVersion     { get; set; }
    
    public static string _LocalResourceVersion   { get; set; }

    public static string _dataVersionFileName = "CSV_Version";

    static string _LocalResourceVersionPath = "Assets/Resources/AppConfig/CSV_Version.txt";


    /// <summary>
    /// An empty or null version counts as new. A match with the resource version never needs a
    /// download. Otherwise the version is new unless it matches the device version. Example:
    /// resource "3", device "4": server "4" gives false, server "5" gives true.
    /// </summary>
    public static bool IsNewVersion(string version)
    {
        // No Resource
        if (string.IsNullOrEmpty(version))
            return true;

        //Check Local
        if (_LocalResourceVersion != null && _LocalResourceVersion.Equals(version))
            return false;

        return  (_DownLoadCSVVersion == null || !_DownLoadCSVVersion.Equals(version));
    }

    #region CSVTableVersion

    //Device 저장 파일의 버전 저장
    public static void SaveFileTableVersionForDevice()
    {
        // The value is serialized as a JSON string, so a version 5 is written as "5" with quotes.
        // LoadFileTableVersionForDevice deserializes it back the same way.
        string jsonStr = JsonConvert.SerializeObject(_DownLoadCSVVersion, Formatting.Indented);
         
        // Save Local
        BLUtils.SaveUserDataAllPlayer(jsonStr, _dataVersionFileName);
    }

    //Device 저장 파일의 버전 로드 
    public static void LoadFileTableVersionForDevice()
    {
        try
        {
            string jsonStr = BLUtils.LoadUserDataAllPlayer(_dataVersionFileName);
            if (jsonStr != null)
            {
                // Without saved text the property keeps its previous value, which is null on first
                // launch.
                _DownLoadCSVVersion = JsonConvert.DeserializeObject<string>(jsonStr);
            }
        }
        catch (System.Exception e) { throw e; }
    }

    #endregion

    #region ResourceTableVersion

    //프로젝트에 저장된 파일의 버전 저장
    public static void SaveFileTableVersionFromResource()
    {
        string jsonStr = JsonConvert.SerializeObject(_LocalResourceVersion, Formatting.Indented);
        ResourceTextFileReadWrite.WriteTextFile(_LocalResourceVersionPath, jsonStr);
    }

    //프로젝트에 저장된 파일의 버전 로드 
    public static void LoadFileTableVersionFromResource()
    {
        // A missing file leaves _LocalResourceVersion as it was, so IsNewVersion skips the
        // resource comparison while it is null.
        string jsonStr = ResourceTextFileReadWrite.ReadTextFile(_LocalResourceVersionPath);
        if (jsonStr != null)
        {
            _LocalResourceVersion = JsonConvert.DeserializeObject<string>(jsonStr);
        }      
    }
    #endregion
}
