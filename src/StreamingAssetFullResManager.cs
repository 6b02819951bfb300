/*
 * Patch stage that copies nothing and shows no progress. It reads Patch.txt and AssetInfo.txt from
 * fixed project paths, fills the static patch list and _assetList, and completes synchronously
 * inside StartPatch. Completion runs the next loader if one is set. The final step registers
 * _assetList with ResourceManager and loads sounds only when LoadClientPatchFileList returns
 * nothing, then invokes the finish callback.
 */
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

public class StreamingAssetFullResManager : AssetBundlePathcherBase
{
    private AssetBundlePathcherBase _nextLoader;
    private int _counter;
    /// <summary>
    /// Static, so it can be read without an instance. It is cleared and refilled on each load, so
    /// entries never accumulate.
    /// </summary>
    public static List<PatchFileInfo> _streamAssetFullResPatchList = new List<PatchFileInfo>();
    private static List<AssetBundleInfo> _assetList;
    
    /// <summary>
    /// Project-relative paths, read through ResourceTextFileReadWrite.
    /// </summary>
    private string _localPatchFile = @"Assets/Resources/AppConfig/Patch.txt";
    private string _localAssetInfo = @"Assets/Resources/AppConfig/AssetInfo.txt";
    
    public StreamingAssetFullResManager() {}
    public override void StartPatch(System.Action onPatchFinsh)
    {
        ActiveOffset();
        Singleton<SDKManager>._Instance.SetGameEvent(GameLog.GameEvent.GE_Load_Patch_Assets_Start);
        _onClearPatchReceiver = onPatchFinsh;
        UISetupFileCheck();

        StartStreamingPatch();
    }

    protected override void ActiveOffset()
    {
        _activeOffset.SetActive(false);
        _disactiveOffset.SetActive(true);
    }

    public override void SetupNextLoader(AssetBundlePathcherBase loader)
    {
        _nextLoader = loader;
    }

    protected override void OnCompletePatch(bool setGameLog = true)
    {
        UISetupPatchEnd(setGameLog);
        if(!RunNextLoader())
            SetPatchComplete();
    }

    private void SetPatchComplete()
    {
        List<PatchFileInfo> patchList = LoadClientPatchFileList();
        // When the client patch list has entries, registration and sound loading are skipped and
        // only the callback runs.
        if (patchList == null || patchList.Count == 0)
        {
            ResourceManager.SetAssetInfo(_assetList);
            BLAudioPlayer.Instance.LoadAllSoundFromAssetBundle();
        }
        if (_onClearPatchReceiver != null)
            _onClearPatchReceiver();
    }

    private bool RunNextLoader()
    {
        if (_nextLoader == null)
            return false;

        _nextLoader.StartPatch(() => 
        {
            SetPatchComplete();
        });
        return true;
    }

    /// <summary>
    /// The UI hooks are empty here; only UISetupPatchEnd does anything, marking the state Complete.
    /// </summary>
    protected override void UIUpdateDonwLoadInfo(long currentAssetSize, string fileName)
    {}

    protected override void SetFileDownLoadingText(string fileName, string downLoadingState)
    {}

    protected override void UISetupFileCheck()
    {}

    protected override void UISetupPatchStart()
    {}

    protected override void UISetupPatchEnd(bool setGameLog = true)
    {
        _patchState = ePatchState.Complete;
    }

    public void StartStreamingPatch()
    {
        LoadAllAssetListFromPatchFile();
    }

    private void LoadAllAssetListFromPatchFile()
    {
            // Everything runs in one call, so OnCompletePatch, and possibly the finish callback,
            // fire before StartPatch returns.
            string text = ResourceTextFileReadWrite.ReadTextFile(_localPatchFile);
            JSONNode patchFileInfo = JSONNode.Parse(text);
            _streamAssetFullResPatchList.Clear();
            for (int i = 0; i < patchFileInfo["data"].Count; i++)
            {
                var patchfile = new PatchFileInfo();
                patchfile.assetName = (string)patchFileInfo["data"][i]["assetname"];
                patchfile.buildver = patchFileInfo["data"][i]["buildver"].AsInt;
                patchfile.filesize = patchFileInfo["data"][i]["filesize"].AsInt;
                _streamAssetFullResPatchList.Add(patchfile);
            }

            string assetInfo = ResourceTextFileReadWrite.ReadTextFile(_localAssetInfo);
            _assetList = LoadAsseBundleInfoByFullRes(assetInfo);

            OnCompletePatch();
    }

    private List<AssetBundleInfo> LoadAsseBundleInfoByFullRes(string data)
    {
        List<AssetBundleInfo> assetList = new List<AssetBundleInfo>();
        JSONNode patchFileInfo = SimpleJSON.JSONNode.Parse(data);
        for (int i = 0; i < patchFileInfo["data"].Count; i++)
        {
            AssetBundleInfo assetBundleInfo = new AssetBundleInfo();
            assetBundleInfo.assetName = (string)patchFileInfo["data"][i]["assetname"];
            assetBundleInfo.buildver = patchFileInfo["data"][i]["buildver"].AsInt;
            assetBundleInfo.filesize = patchFileInfo["data"][i]["filesize"].AsInt;
            // Same entry format as Patch.txt in the copy stage: an array keyed by the asset name
            // lists the contained assets. Here needPatch is left unset.
            int count = patchFileInfo["data"][i][assetBundleInfo.assetName].Count;
            for (int j = 0; j < count; j++)
            {
                assetBundleInfo.inAssetList.Add((string)patchFileInfo["data"][i][assetBundleInfo.assetName][j]);
            }

            assetBundleInfo.assetfilePath = System.IO.Path.Combine(Application.streamingAssetsPath, assetBundleInfo.assetName);
            assetList.Add(assetBundleInfo);
        }
        
        return assetList;
    }
}
