/*
 * Reads the local asset info JSON from the platform save folder, in a subfolder named after the
 * publisher sort. Each entry of its "data" array becomes an AssetBundleInfo holding the bundle's
 * file path and the names of the resources inside it. Only assetName, buildver, filesize,
 * inAssetList and assetfilePath are filled; the patch-related fields keep their defaults.
 */
using System.Collections.Generic;
using System.IO;
using SimpleJSON;


public class AssetBundleInfo
{
    public string							assetName;									// 에셋번들 이름
    public int								buildver;									// 빌드 버전
    public int								DiskBuildver;								// 로컬 버전
    public int								filesize;									// 파일크기
    public string							CDN_Url;									// S3 Url
    public string							assetfilePath;								// 파일경로
    public bool								needPatch;									// 패치 필요유무
    public List<string>			            inAssetList = new List<string>();           // 포함하고 있는 리소스들
};

public class AssetBundleInfoLoader
{
    public static List<AssetBundleInfo> LoadAsseBundleInfo()
    {
        List<AssetBundleInfo> tmpList = new List<AssetBundleInfo>();

        string tmpPath;
        ePublishSort sort = Singleton<PublisherManager>._Instance.GetPublisherSort();
        tmpPath = sort.ToString();

        string saveFolder = BLUtils.GetPlatformSaveDataPath() + string.Format("/{0}/", tmpPath);
        string assetInfoFile = Path.Combine(saveFolder, BLUtils.GetAssetInfoFileName());
        string info = BLUtils.LoadFile(assetInfoFile);
        JSONNode jsonInfo = JSONNode.Parse(info);

        for (int i = 0; i < jsonInfo["data"].Count; i++)
        {
            AssetBundleInfo tmpInfo = new AssetBundleInfo();
            tmpInfo.assetName = (string)jsonInfo["data"][i]["assetname"];
            tmpInfo.buildver = jsonInfo["data"][i]["buildver"].AsInt;
            tmpInfo.filesize = jsonInfo["data"][i]["filesize"].AsInt;
            // Each entry stores its contained resources under a key equal to its own asset name;
            // for example, an entry named "ui" keeps them in entry["ui"].
            int tmpAssetCounter = jsonInfo["data"][i][tmpInfo.assetName].Count;
            for (int j = 0; j < tmpAssetCounter; j++)
            {
                tmpInfo.inAssetList.Add((string)jsonInfo["data"][i][tmpInfo.assetName][j]);
            }
            // The bundle file is expected in the same folder as the info file.
            tmpInfo.assetfilePath = Path.Combine(saveFolder, tmpInfo.assetName);

            tmpList.Add(tmpInfo);
        }

        return tmpList;
    }
}
