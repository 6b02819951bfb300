/*
 * Brings local asset bundles up to date with a patch list published on the server. StartPatch
 * loads the list saved on disk, then GetPatchFile downloads the server's Patch.txt, which
 * CreatePathcFileDic turns into _downLoadPatchDic. ComparePatchFile marks entries whose build
 * version differs from disk or is missing there; after the user accepts the total size and the
 * storage check passes, StartPatchProcess downloads the marked bundles one at a time, unzipping
 * each and saving the patch list after it. While the state is Processing, Update drives the
 * progress bar. When nothing is left, SetCompletePatch loads the bundle info into ResourceManager,
 * loads sounds and calls the finish callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SimpleJSON;
using UnityEngine;
using UnityEngine.Networking;

public class PatchFileInfo
{
    public string			 assetName;						// 에셋번들 이름
    public int				 buildver;						// 빌드 버전
    public int				 DiskBuildver;					// 로컬 버전
    public int				 filesize;						// 파일크기
    public string			 CDN_Url;						// S3 Url
    public string			 assetfilePath;					// 파일경로
    public bool				 needPatch;						// 패치 필요유무
};

public class AssetBundlePathcher : AssetBundlePathcherBase
{
    /// <summary>
    /// The current download request. It stays null until the first download, which keeps Update
    /// idle.
    /// </summary>
    UnityWebRequest _WWWDownLoader;
    Dictionary<string, PatchFileInfo> _downLoadPatchDic = new Dictionary<string, PatchFileInfo>();
    List<PatchFileInfo> _diskPatchFiles = new List<PatchFileInfo>();
    PatchFileInfo _nowDownLoadPatchInfo;
    /// <summary>
    /// Downloads attempted so far, failed ones included; the label shows this count plus one.
    /// </summary>
    int _counter;
    /// <summary>
    /// This class only ever sets this field to false.
    /// </summary>
    bool _useStreamAssetFullRes;

    string _assetPatchFile_url
    {
        get
        {
            string sethost = Singleton<PublisherManager>._Instance.GetAssetBundlePatchURL();
            return string.Format("{0}/{1}/Patch/Patch.txt", sethost, Singleton<PlatformManager>._Instance.GetPlatform());
        }
    }

    public override void StartPatch(Action onPatchFinsh)
    {
        _useStreamAssetFullRes = false;

        if (false == CanPatch())
        {
            // With no usable patch URL, the callback runs at once and no bundle info is loaded.
            onPatchFinsh();
            return;
        }

        Singleton<SDKManager>._Instance.SetGameEvent(GAMELOG_NODE.BP_PATCH_MAIN);

        // Stored so that SetCompletePatch can call it when patching ends, whether or not anything
        // was downloaded.
        _onClearPatchReceiver = onPatchFinsh;
        // The disk list must be loaded before the server list arrives, because
        // OnCompleteCreatePatchInfo compares against it.
        LoadClientPatchFile();
        UISetupFileCheck();
        StartCoroutine(GetPatchFile(OnCompleteCreatePatchInfo));
    }

    bool CanPatch()
    {
        return
            !string.IsNullOrEmpty( _assetPatchFile_url ) &&
            _assetPatchFile_url.Contains( "Patch.txt" );
    }
    

    protected override void SetFileDownLoadingText(string fileName, string downLoadingState)
    {
        _fileName = fileName;
        _downLoadingState = downLoadingState;
        _labelFileDownLoading.text = string.Format("{0} {1}", _fileName, _downLoadingState);
    }

    protected override void UISetupFileCheck()
    {
		_activeOffset.SetActive(false);
		_disactiveOffset.SetActive(true);
		_labelFileSize.text = string.Empty;
		SetFileDownLoadingText (string.Empty, DataString.GetUIString ("ui_file_checking"));
		_labelDownLoadNotice.text = DataString.GetUIString ("ui_network_checking_string");
    }

    protected override void UISetupPatchStart()
    {
		ActiveOffset();
		SetProgressValue(0);
		_labelFileSize.text = string.Empty;
		SetFileDownLoadingText (string.Empty, DataString.GetUIString ("ui_downloading_info"));
		_labelDownLoadNotice.text = DataString.GetUIString ("ui_datafile_downloading_info");
    }

    protected override void UISetupPatchEnd(bool setGameLog = true)
    {
		SetProgressValue(1);
		SetFileDownLoadingText (_fileName, DataString.GetUIString ("ui_patch_end_info"));
		_labelDownLoadNotice.text = DataString.GetUIString ("ui_datafile_downloading_end_info");
        if (setGameLog)
        {
            Singleton<SDKManager>._Instance.SetGameEvent(GAMELOG_NODE.BP_PATCH_END);
        }
    }

    IEnumerator GetPatchFile(Action<ePatchState> patchStateCallback)
    {
        // Setting a known state first lets a later Error from CreatePathcFileDic be detected,
        // which suppresses the Processing callback.
        _patchState = ePatchState.GetPatchInfo;

        using (UnityWebRequest request = UnityWebRequest.Get(_assetPatchFile_url))
        {
            yield return request.SendWebRequest();

            if (request.isNetworkError || request.isHttpError)
            {
                // Network and HTTP errors reach the callback as Error, which offers a retry.
                patchStateCallback(ePatchState.Error);
            }
            else if (request.isDone)
            {
                Singleton<SDKManager>._Instance.SetGameEvent(GAMELOG_NODE.BP_PATCH_FILE_DOWN);
                CreatePathcFileDic(request.downloadHandler.text);
                // CreatePathcFileDic sets Error when the text fails to parse and has already shown
                // a restart dialog, so the callback is skipped.
                if (null != patchStateCallback && _patchState != ePatchState.Error)
                {
                    patchStateCallback(ePatchState.Processing);
                }
            }
        }
    }

    protected override void LoadClientPatchFile()
    {
        _diskPatchFiles = LoadClientPatchFileList();
    }

    void CreatePathcFileDic(string PatchData)
    {
        // The dictionary is rebuilt on every fetch, and Add throws if the server lists the same
        // asset name twice.
        _downLoadPatchDic.Clear();
        JSONNode PatchDataJosn = JSONNode.Parse(PatchData);
        if (null == PatchDataJosn)
        {
            _patchState = ePatchState.Error;
            BLUtils.CreateDialoguePopErrorConfirm(DataString.GetUIString ("Dialogue_Error_NetWork_Confirm"), onRetry => {
                Singleton<NetWorkErrorManager>._Instance.RestartGame();
            });
            return;
        }

        for (int i = 0; i < PatchDataJosn["data"].Count; i++)
        {
            PatchFileInfo info = new PatchFileInfo();
            // Starts at 0 until ComparePatchFile fills it from the disk list.
            info.DiskBuildver = 0;
            info.assetName = (string)PatchDataJosn["data"][i]["assetname"];
            info.buildver = PatchDataJosn["data"][i]["buildver"].AsInt;
            info.filesize = PatchDataJosn["data"][i]["filesize"].AsInt;
            info.CDN_Url = GetAssetBundleUrl((string)PatchDataJosn["data"][i]["cdnurl"]);
            _downLoadPatchDic.Add(info.assetName, info);
        }
    }

    string GetAssetBundleUrl (string fileBasePath)
    {
        string sethost = Singleton<PublisherManager>._Instance.GetAssetBundlePatchURL();
        // cdnurl is appended with no separator, so the slash between host and path must already be
        // in one of them.
        return string.Format("{0}{1}", sethost, fileBasePath);
    }

    void OnCompleteCreatePatchInfo(ePatchState result)
    {
        _patchState = result;
        if (_patchState == ePatchState.Processing)
        {
            Singleton<SDKManager>._Instance.SetGameEvent(GAMELOG_NODE.BP_PATCH_FILE_CHECK);
            // True when at least one entry needs downloading. The size popup then lets the user
            // either accept or quit the program.
            if (true == ComparePatchFile())
            {
                GeTotalDownLoadFileSize();
                BLUtils.CreateDownLoadNoticePop(_downLoadTotalSize, (onYes) => {
                    if (onYes)
                    {
                        CheckAndStartPatch();
                    }
                    else
                    {
                        BLUtils.ExitProgrgram();
                    }
                });
            }
            else
            {
                // Nothing to download: completion runs without the end UI and without the end log
                // event.
                OnCompletePatchNotDownLoad();
            }
        }
        else if (_patchState == ePatchState.Error)
        {
            BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("ui_network_check_string"), (isYes) => {
                // Any answer to the dialog retries the fetch.
                StartCoroutine(GetPatchFile(OnCompleteCreatePatchInfo));
            });
        }
    }

    void CheckAndStartPatch()
    {
        // Asks for 50 less than _needStorageSpace (750 with the default of 800), while the message
        // shows the full value. Confirming the popup checks again, so patching cannot start until
        // the check passes.
        if (!BLUtils.CanWriteStorage(_needStorageSpace - 50))
        {
            string content = DataString.GetUIString("storage_check_error_string", "<>value<>", _needStorageSpace.ToString ());
            BLUtils.CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_1, content, DataString.GetUIString("common_pop_button_ok_button"), ok => {
                CheckAndStartPatch();
            });
        }
        else
        {
            UISetupPatchStart();
            StartCoroutine(StartPatchProcess());
        }
    }

    protected override void UIUpdateDonwLoadInfo(long currentAssetSize, string fileName)
    {
		_labelFileSize.text = string.Format("{0}/{1}", BLUtils.ToFileSize(currentAssetSize), BLUtils.ToFileSize(_downLoadTotalSize));
		SetFileDownLoadingText(fileName, _downLoadingState);
    }

    void GeTotalDownLoadFileSize()
    {
        _downLoadTotalSize = 0;
        // Only entries marked by ComparePatchFile count, so this must run after it.
        _downLoadPatchDic.Values.ToList().ForEach(obj => {
            if (obj.needPatch)
            {
                _downLoadTotalSize += obj.filesize;
            }
        });
    }

    bool ComparePatchFile()
    {
        return ComparePatchFile(_diskPatchFiles);
    }

    bool ComparePatchFile (List<PatchFileInfo> compareList)
    {
        bool result = false;

        foreach (KeyValuePair<string, PatchFileInfo> patchObj in _downLoadPatchDic)
        {
            PatchFileInfo diskData = compareList.Find(obj => obj.assetName == patchObj.Value.assetName);
            if (null != diskData)
            {
                // Any difference triggers a download, not only a newer server version; a disk
                // version of 5 against a server version of 4 still downloads 4. Example: server 5
                // and disk 4 marks the entry and records DiskBuildver 4.
                if (diskData.buildver != patchObj.Value.buildver)
                {
                    patchObj.Value.DiskBuildver = diskData.buildver;
                    patchObj.Value.needPatch = true;
                    result = true;
                }
                else
                {
                    patchObj.Value.DiskBuildver = diskData.buildver;
                }
            }
            else
            {
                // An entry missing from disk is treated as version 0 and is always downloaded.
                patchObj.Value.DiskBuildver = 0;
                patchObj.Value.needPatch = true;
                result = true;
            }
        }

        return result;
    }

    IEnumerator StartPatchProcess()
    {
        // Resets the per-file counter so that Update measures the new file from zero.
        _nowDownLoadOld = 0;
        // Takes the first entry still marked. SavePatchInfo clears the flag once the file is
        // saved, so the next run moves on to the following entry.
        _nowDownLoadPatchInfo = _downLoadPatchDic.Values.ToList().Find(obj => obj.needPatch);
        if (null != _nowDownLoadPatchInfo)
        {
            string url = _nowDownLoadPatchInfo.CDN_Url;
            _WWWDownLoader = UnityWebRequest.Get(url);
            yield return _WWWDownLoader.SendWebRequest();
            // Incremented before the error check, so a failed attempt also advances the number
            // shown in the label.
            _counter++;
            if (string.IsNullOrEmpty(_WWWDownLoader.error))
            {
                SaveAssetBundle(_WWWDownLoader.downloadHandler.data, _nowDownLoadPatchInfo);
                // The saved list records each bundle's version as soon as it is unpacked, not only
                // when the whole patch finishes.
                SavePatchInfo(_nowDownLoadPatchInfo);
                // Each file starts a fresh coroutine instead of looping inside this one.
                StartCoroutine(StartPatchProcess());
            }
            else 
            {
                BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("ui_network_check_string"), (isYes) => {
                    // The retry requests the same entry again, because its flag is still set.
                    StartCoroutine(StartPatchProcess());
                });
            }
        }
        else
        {
            // The final save has no update item and writes each entry's DiskBuildver, which by now
            // holds the server version for every downloaded entry.
            SavePatchInfo();
            OnCompletePatch();
            ClearLabel();
        }
    }

    void ClearLabel()
    {
		_labelFileSize.text = string.Empty;
    }

    void Update()
    {
        if (null == _WWWDownLoader)
        {
            return;
        }

        if (_patchState == ePatchState.Processing)
        {
            float curPercent = _WWWDownLoader.downloadProgress * 100;
            // Converts the request's progress into bytes of the current file. Example: filesize
            // 1000 and progress 0.333 give curPercent 33.3, then 33300 as a long, divided by 100
            // to 333.
            long nowSize = (long)(_nowDownLoadPatchInfo.filesize * curPercent) / 100;

            if (_nowDownLoadOld != nowSize)
            {
                // Only the growth since the last change is added, so _curDownLoadSize sums the
                // bytes of every file downloaded so far.
                _curDownLoadSize += (nowSize - _nowDownLoadOld);
                _nowDownLoadOld = nowSize;
            }

			SetProgressValue((float)_curDownLoadSize / _downLoadTotalSize);

			UIUpdateDonwLoadInfo(_curDownLoadSize, string.Format("Resource {0}", _counter + 1));
        }
    }

    /// <summary>
    /// Writes the whole server list, giving each entry the version now on disk; the entry just
    /// downloaded gets its server version instead.
    /// </summary>
    void SavePatchInfo(PatchFileInfo updateItem = null)
    {
        JSONClass PatchDataInfo = new JSONClass();
        int counter = 0;
        _downLoadPatchDic.Values.ToList().ForEach(obj => {
            // PatchFileInfo is a class, so this is the same object as in the dictionary, and the
            // DiskBuildver change below updates the dictionary entry too.
            PatchFileInfo clone = obj;
            if (null != updateItem)
            {
                if (updateItem.assetName.Equals(obj.assetName) && updateItem.needPatch)
                {
                    // Clearing the flag is what lets StartPatchProcess move on; without it, the
                    // same file would be fetched again on every pass.
                    updateItem.needPatch = false;
                    clone.DiskBuildver = updateItem.buildver;
                    PatchDataInfo["data"][counter]["buildver"] = clone.buildver.ToString();
                }
                else
                {
                    // Entries not yet downloaded keep their old disk version, or 0 if they were
                    // never on disk.
                    PatchDataInfo["data"][counter]["buildver"] = clone.DiskBuildver.ToString();
                }
            }
            else
            {
                PatchDataInfo["data"][counter]["buildver"] = clone.DiskBuildver.ToString();
            }
            PatchDataInfo["data"][counter]["assetname"] = clone.assetName;
            PatchDataInfo["data"][counter]["filesize"] = clone.filesize.ToString();
            counter++;
        });

        SavePatchFileInfo(PatchDataInfo.ToString());
    }

    public static void SavePatchFileInfo(string saveData)
    {
        string path = Path.Combine(BLUtils.GetAssetBundlePath(), BLUtils.GetAssetPatchFileName());

        if (!Directory.Exists(BLUtils.GetAssetBundlePath()))
        {
            Directory.CreateDirectory(BLUtils.GetAssetBundlePath());
        }

        // FileMode.Create truncates any earlier list. The text is AES-encrypted with the base key
        // before it is written.
        FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write);
        StreamWriter fileWrite = new StreamWriter(fileStream);

        string cryptData = BLCrypto.EncryptAES(saveData, BLUtils.GetBLBaseCryptKey());
        fileWrite.Write(cryptData);

        fileWrite.Close();
        fileStream.Close();
    }

	void SaveAssetBundle(byte[] byteData, PatchFileInfo assetInfo)
    {
        // UnZip
        string path = BLUtils.GetAssetBundlePath();
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        // The downloaded bytes are a zip archive, unpacked into the asset bundle folder.
        SharpZibFast.DeCompressionFastZip (byteData, path);

        GC.Collect();
    }

    void OnCompletePatchNotDownLoad()
    {
        SetCompletePatch();
    }

    protected override void OnCompletePatch(bool setGameLog = true)
    {
        UISetupPatchEnd(setGameLog);
        SetCompletePatch();
    }

    void SetCompletePatch()
    {
        _patchState = ePatchState.Complete;

        if (false == _useStreamAssetFullRes)
        {
            // Hands the bundle info read from disk to ResourceManager and loads sounds before the
            // finish callback runs.
            ResourceManager.SetAssetInfo(AssetBundleInfoLoader.LoadAsseBundleInfo());
            SingletonMono<BLAudioPlayer>.Instance.LoadAllSoundFromAssetBundle();
        }

        if (null != _onClearPatchReceiver)
        {
            _onClearPatchReceiver();
        }
    }
}
