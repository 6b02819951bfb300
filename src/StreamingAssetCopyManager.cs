/*
 * Patch stage that unpacks the bundles shipped in StreamingAssets into the asset bundle path. It
 * parses Patch.txt there into a list of entries, then copies them one at a time: each coroutine
 * reads an entry, decompresses it and calls OnFinshCopy, which starts the next entry or, after the
 * last one, saves the patch info and a marker. The saved marker skips all copying on later runs.
 * On completion it runs the next loader if one is set, and the final step registers asset info,
 * loads sounds and invokes the finish callback.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using SimpleJSON;

public class StreamingAssetCopyManager : AssetBundlePathcherBase
{
    private List<AssetBundleInfo> _assetList;
    private AssetBundlePathcherBase _nextLoader;
    private string _patchInfo;

    /// <summary>
    /// Key under which a marker is saved after a full copy; its presence makes StartStreamingPatch
    /// complete at once.
    /// </summary>
    private const string streamKey = "StreamDone";
    
    /// <summary>
    /// Index of the entry being copied, also used by Update for progress.
    /// </summary>
    private int _counter;
    public StreamingAssetCopyManager() {}
    public override void StartPatch(System.Action onPatchFinsh)
    {
        ActiveOffset();
        Singleton<SDKManager>._Instance.SetGameEvent(GameLog.GameEvent.GE_Load_Patch_Assets_Start);
        // Must be stored before StartStreamingPatch, because with the marker present completion
        // happens synchronously and SetPatchComplete reads this callback.
        _onClearPatchReceiver = onPatchFinsh;
        UISetupFileCheck();

        StartStreamingPatch();
    }

    public override void SetupNextLoader(AssetBundlePathcherBase loader)
    {
        _nextLoader = loader;
    }

    protected override void OnCompletePatch(bool setGameLog = true)
    {
        UISetupPatchEnd(setGameLog);
        // When a next loader exists, this stage's SetPatchComplete runs only from that loader's
        // finish callback, so registration and the callback happen after the whole chain.
        if(!RunNextLoader())
            SetPatchComplete();
    }

    private void SetPatchComplete()
    {
        ResourceManager.SetAssetInfo(AssetBundleInfoLoader.LoadAsseBundleInfo());
        BLAudioPlayer.Instance.LoadAllSoundFromAssetBundle();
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

    protected override void UIUpdateDonwLoadInfo(long currentAssetSize, string fileName)
    {
        // Shows counts rather than bytes: Update passes a 1-based index, so the label reads, for
        // example, "4/10".
        _labelFileSize.text = string.Format("{0}/{1}", currentAssetSize, _assetList.Count);
        SetFileDownLoadingText(fileName, _downLoadingState);
    }

    protected override void SetFileDownLoadingText(string fileName, string downLoadingState)
    {
        _fileName = fileName;
        _downLoadingState = downLoadingState;
        _labelFileDownLoading.text = string.Format("{0} {1}", _fileName, _downLoadingState);
    }

    protected override void UISetupFileCheck()
    {
        SetProgressValue(0f);
        _labelFileSize.text = string.Empty;
        SetFileDownLoadingText(string.Empty, DataString.GetUIString("title_ui_string_zip_checking"));
        _labelDownLoadNotice.text = DataString.GetUIString("title_ui_string_resource_checking");
    }

    protected override void UISetupPatchStart()
    {
        SetProgressValue(0f);
        _labelFileSize.text = string.Empty;
        SetFileDownLoadingText(string.Empty, DataString.GetUIString("title_ui_string_zip_clear_data"));
        _labelDownLoadNotice.text = DataString.GetUIString("title_ui_string_resource_clear_checking");
    }

    protected override void UISetupPatchEnd(bool setGameLog = true)
    {
        SetProgressValue(1f);
        SetFileDownLoadingText(_fileName, DataString.GetUIString("title_ui_string_zip_clear_data_complete"));
        _labelDownLoadNotice.text = DataString.GetUIString("title_ui_string_resource_data_complete");
        _patchState = ePatchState.Complete;
        if(setGameLog)
            Singleton<SDKManager>._Instance.SetGameEvent(GameLog.GameEvent.GE_Load_Patch_Assets_Success);
    }

    public void StartStreamingPatch()
    {
        if(BLUtils.LoadUserDataAllPlayer(streamKey) != null)
        {
            OnCompletePatch();
            return;
        }

        // If storage is insufficient, a popup is shown and its OK button reruns the whole method,
        // the marker check included.
        if(BLUtils.CanWriteStorage(_needStorageSpace - 50) == false)
        {
            string errorString = DataString.GetUIString("storage_check_error_string", "<>value<>", _needStorageSpace.ToString());
            BLUtils.CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_1, errorString, DataString.GetUIString("common_pop_button_ok_button"), ok => 
            {
                StartStreamingPatch();
            });
            return;
        }

        Singleton<SDKManager>._Instance.SetGameEvent(GameLog.GameEvent.GE_Load_Patch_Unzip_Assets_Start);
        Singleton<SDKManager>._Instance.SetGameEvent(GameLog.GameEvent.GE_Load_Patch_Unzip_Assets_1000_Start);
        LoadAllAssetListFromPatchFile(assetList => 
        {
            UISetupPatchStart();
            _counter = 0;
            _assetList = assetList;
            _patchState = ePatchState.Processing;
            // Copying starts at entry 0, and each finished copy starts the next one.
            StartCoroutine(CopyLocalStreamingAsset(assetList[_counter], OnFinshCopy));
        });
    }

    private void OnFinshCopy(AssetBundleInfo info)
    {
        // Every entry with the same asset name is marked done.
        for(int i = 0; i < _assetList.Count; i++)
        {
            if(_assetList[i].assetName.Equals(info.assetName))
            {
                _assetList[i].needPatch = false;
            }
        }

        // Completes once every entry has needPatch false; with 10 entries, that happens after the
        // tenth copy. Otherwise it moves on to the next index.
        if(_assetList.Count == _assetList.Where(obj => obj.needPatch == false).Count())
        {
            // The Patch.txt text is saved before the marker, so whenever the marker exists the
            // patch info has been stored too.
            AssetBundlePathcher.SavePatchFileInfo(_patchInfo);
            BLUtils.SaveUserDataAllPlayer("streamingDone", streamKey);
            OnCompletePatch();
        }
        else
        {
            _counter++;
            StartCoroutine(CopyLocalStreamingAsset(_assetList[_counter], OnFinshCopy));
        }
    }

    void Update()
    {
        if(_patchState == ePatchState.Processing)
        {
            // With _counter at 3 of 10 entries, progress is 0.3 and the label reads "Resource 4".
            SetProgressValue(_counter / (float)_assetList.Count);
            UIUpdateDonwLoadInfo(_counter + 1, string.Format("Resource {0}", _counter + 1));
        }
    }

    IEnumerator CopyLocalStreamingAsset(AssetBundleInfo info, System.Action<AssetBundleInfo> onFinsh)
    {
        var baseAssetDir = BLUtils.GetAssetBundlePath();
        var streamingDir = info.assetfilePath;
        // Creates the bundle directory first so that decompression has a destination.
        if (!Directory.Exists(baseAssetDir))
        {
            Directory.CreateDirectory(baseAssetDir);
        }

        UnityWebRequest wwwUnity = UnityWebRequest.Get(streamingDir);
        yield return wwwUnity.SendWebRequest();
        // A failed read is not unzipped and the callback does not fire; OK retries this entry.
        if (!string.IsNullOrEmpty(wwwUnity.error))
        {
            BLUtils.CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_1, wwwUnity.error, DataString.GetUIString("common_pop_button_ok_button"), ok => 
            {
                StartCoroutine(CopyLocalStreamingAsset(info, onFinsh));
            });
            yield break;
        }
        // The whole file is held in memory and unpacked by SharpZibFast into the bundle directory
        // before the callback runs.
        SharpZibFast.DeCompressionFastZip(wwwUnity.downloadHandler.data, baseAssetDir);
        if (onFinsh != null)
            onFinsh(info);
    }

    IEnumerator GetStreamingAssetFileList(System.Action<string> result)
    {
        string filePath = Path.Combine(Application.streamingAssetsPath, "Patch.txt");
        // Read through UnityWebRequest because streamingAssetsPath is not a plain file path on
        // every platform. The text is passed on as received.
        UnityWebRequest wwwUnity = UnityWebRequest.Get(filePath);
        yield return wwwUnity.SendWebRequest();
        if (result != null)
            result(wwwUnity.downloadHandler.text);
    }

    private void LoadAllAssetListFromPatchFile(System.Action<List<AssetBundleInfo>> assetInfoList)
    {
        List<AssetBundleInfo> assetList = new List<AssetBundleInfo>();
        StartCoroutine(GetStreamingAssetFileList(result=> 
        {
            _patchInfo = result;
            JSONNode patchFileInfo = SimpleJSON.JSONNode.Parse(result);
            // Each element of "data" supplies assetname, buildver and filesize, plus an array
            // keyed by the asset name itself that lists the assets inside it. Every entry starts
            // with needPatch set to true.
            for (int i = 0; i < patchFileInfo["data"].Count; i++)
            {
                AssetBundleInfo assetBundleInfo = new AssetBundleInfo();
                assetBundleInfo.assetName = (string)patchFileInfo["data"][i]["assetname"];
                assetBundleInfo.buildver = patchFileInfo["data"][i]["buildver"].AsInt;
                assetBundleInfo.filesize = patchFileInfo["data"][i]["filesize"].AsInt;
                int count = patchFileInfo["data"][i][assetBundleInfo.assetName].Count;
                for (int j = 0; j < count; j++)
                {
                    assetBundleInfo.inAssetList.Add((string)patchFileInfo["data"][i][assetBundleInfo.assetName][j]);
                }

                // The copy source is the asset name under streamingAssetsPath.
                assetBundleInfo.assetfilePath = Path.Combine(Application.streamingAssetsPath, assetBundleInfo.assetName);
                assetBundleInfo.needPatch = true;
                assetList.Add(assetBundleInfo);
            }

            if (assetInfoList != null)
                assetInfoList(assetList);
        }));
    }
}
