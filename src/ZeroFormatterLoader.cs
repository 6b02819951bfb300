/*
 * Converts a table between CSV and a ZeroFormatter binary file, named by encrypting the table name
 * plus ".bin". Saving parses the CSV, places the list in a new BaseModelList and writes it to the
 * game data save path. Loading reads that file, or falls back to a Resources asset under
 * "LocalData/", and stores the list in _Tables.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using ZeroFormatter;

public class ZeroFormatterLoader<BaseModel, BaseModelList> where BaseModel : new() where BaseModelList : new() {
    public List<BaseModel> _Tables;
    private const string _childBaseDataListName = "DataList";

    public void SaveZeroFormatterFile(string tableName) {
        var csvLoader = new CSVLoader<BaseModel>();
        var ListBaseModel = csvLoader.Deserialize(tableName);
        var baseModelList = new BaseModelList();
        var properties = baseModelList.GetType().GetProperties();
        // Saving fills the first property returned by reflection, but loading reads the property
        // named DataList. The two must be the same property for a saved file to load.
        properties[0].SetValue(baseModelList, ListBaseModel, null);

        byte[] bytes = ZeroFormatterSerializer.Serialize(baseModelList);

        File.WriteAllBytes(GetFilePath(tableName), bytes);
    }

    public List<BaseModel> Deserialize(string tableName) {
        string path = GetFilePath(tableName);

        if (!File.Exists(path)) {
            return ResourceLocalDataDeserialize("LocalData/" + tableName);
        }

        byte[] bytes = File.ReadAllBytes(path);

        return Deserialize(bytes);
    }

    public List<BaseModel> ResourceLocalDataDeserialize(string localPath) {
        var asset = LoadExtensionBytes(localPath);

        return Deserialize(asset.bytes);
    }

    private List<BaseModel> Deserialize(byte[] bytes) {

        try {
            BaseModelList baseModelList = ZeroFormatterSerializer.Deserialize<BaseModelList>(bytes);

            PropertyInfo pinfo = baseModelList.GetType().GetProperty(_childBaseDataListName);
            _Tables = (List<BaseModel>)pinfo.GetValue(baseModelList, null);
        }
        catch {
            // Any failure returns null, and _Tables keeps whatever it held before.
            return null;
        }

        return _Tables;
    }

    private TextAsset LoadExtensionBytes(string path) {
        TextAsset asset = Resources.Load<TextAsset>(path);

        return asset;
    }

    static string GetEncryptFileName(string tableName) {

        return BLCrypto.EncryptAESFileName(tableName, BLUtils.GetBLBaseCryptKey());
    }

    private string GetFilePath(string tableName) {

        string fileName = "";
        // The encryption uses a fixed IV, so the same table name always maps to the same file.
        // IsExistFile repeats this derivation and must stay in step with it.
        fileName = GetEncryptFileName(tableName + ".bin");

        return Path.Combine(BLUtils.GetGameDataSavePath(), fileName);
    }
    public static bool IsExistFile(string tableName) {

        string fileName = "";
        fileName = GetEncryptFileName(tableName + ".bin");

        string filePath = Path.Combine(BLUtils.GetGameDataSavePath(), fileName);

        return File.Exists(filePath);
    }

}
