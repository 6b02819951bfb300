/*
 * Shared UI and state for patchers: the progress bar, labels and two panels, the patch state, the
 * byte counters behind progress, and the finish callback. The virtual methods are empty hooks for
 * subclasses. The concrete part reads the patch list saved on disk, decrypts it with AES and
 * parses its "data" array into PatchFileInfo entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SimpleJSON;
using UnityEngine;

public class AssetBundlePathcherBase : MonoBehaviour
{
    public UISlider _progressBar;
	public UILabel _labelFileSize;
	public UILabel _labelFileDownLoading;
	public UILabel _labelDownLoadNotice;
    public GameObject _activeOffset;
    public GameObject _disactiveOffset;

    public Action<ePatchState> _onPatchState;
    public Action _onClearPatchReceiver;

    protected ePatchState _patchState;

    /// <summary>
    /// Three counters: the sum of sizes to download, bytes received across all files, and bytes
    /// already counted for the current file.
    /// </summary>
    protected long _downLoadTotalSize;
    protected long _curDownLoadSize;
    protected long _nowDownLoadOld;

    protected string _fileName = string.Empty;
    protected string _downLoadingState = string.Empty;
    /// <summary>
    /// The subclass passes this value, minus 50, to BLUtils.CanWriteStorage.
    /// </summary>
    protected int _needStorageSpace = 800;

    public virtual void StartPatch(Action onPatchFinsh) {}

    protected virtual void SetFileDownLoadingText(string fileName, string downLoadingState) { }
    protected virtual void UISetupFileCheck() { }

    public virtual void SetupNextLoader(AssetBundlePathcherBase loader) { }
    protected virtual void UISetupPatchStart() { }
    protected virtual void UISetupPatchEnd(bool setGameLog = true) { }

    protected virtual void LoadClientPatchFile() { }
    protected virtual void OnCompletePatch(bool setGameLog = true) { }
    protected virtual void UIUpdateDonwLoadInfo(long currentAssetSize, string fileName) { }

    protected void SetProgressValue(float value)
    {
        // UISlider value, expected between 0 and 1.
        _progressBar.value = value;
    }

    protected List<PatchFileInfo> LoadClientPatchFileList() 
    {
        string tmpSaveFolderName = GetAssetBundleSaveFolder();
        string saveFolder = BLUtils.GetPlatformSaveDataPath() + string.Format("/{0}/", tmpSaveFolderName);
        string patchFile = Path.Combine(saveFolder, BLUtils.GetAssetPatchFileName());

        // A missing or empty file gives an empty list, so every server entry counts as absent from
        // disk.
        if (false == CheckFile(patchFile))
        {
            return new List<PatchFileInfo>();
        }

        return ParsePatchInfo(patchFile, saveFolder);
    }

    protected virtual void ActiveOffset()
    {
        _activeOffset.SetActive(true);
        _disactiveOffset.SetActive(false);
    }

    string GetAssetBundleSaveFolder()
    {
        ePublishSort sort = Singleton<PublisherManager>._Instance.GetPublisherSort();
        return sort.ToString();
    }

    bool CheckFile(string path)
    {
        if (false == File.Exists(path))
        {
            return false;
        }

        FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
        // The file is opened only to read its length; a zero-length file counts as absent.
        bool fileExists = (0 < fileStream.Length) ? true : false;
        fileStream.Close();

        return fileExists;
    }

    List<PatchFileInfo> ParsePatchInfo(string path, string savePath)
    {
        List<PatchFileInfo> downLoadPatchDic = new List<PatchFileInfo>();
        JSONNode PatchDataJosn = DecryptDataToJson(path);

        for (int i = 0; i < PatchDataJosn["data"].Count; i++)
        {
            PatchFileInfo info = new PatchFileInfo();
            info.assetName = (string)PatchDataJosn["data"][i]["assetname"];
            info.buildver = PatchDataJosn["data"][i]["buildver"].AsInt;
            info.filesize = PatchDataJosn["data"][i]["filesize"].AsInt;
            // The bundle is expected in the same folder as the patch list.
            info.assetfilePath = Path.Combine(savePath, info.assetName);
            downLoadPatchDic.Add(info);
        }

        return downLoadPatchDic;
    }

    JSONNode DecryptDataToJson(string path)
    {
        StreamReader fileRead = new StreamReader(path);
        // The whole file is one AES ciphertext, decrypted with the same base key that
        // SavePatchFileInfo uses to encrypt.
        string cryptInfo = BLCrypto.DecryptAES(fileRead.ReadToEnd(), BLUtils.GetBLBaseCryptKey());
        fileRead.Close();

        return JSONNode.Parse(cryptInfo);
    }
}
