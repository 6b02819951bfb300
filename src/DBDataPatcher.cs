/*
 * Checks whether the game-data tables need an update, asks the player before downloading them,
 * unpacks the downloaded archive into the save folder, then loads every table into memory.
 * CheckGameDataVersion is the entry point. It runs Init, which loads the stored versions that
 * GameDataVersionCheck compares against. The result either goes straight to
 * StartGameDataMemoryLoading or, after a confirmation popup, to StartGameDataDownLoad. On a
 * successful download, DownLoadGameData deletes the old folder, unpacks and renames the files,
 * saves the new version and then hands over to the memory load. _wwwWebRequest carries the
 * response bytes from the download coroutine to CreateTableDataFile. _onFinsh is reported to only
 * once, with Complete, when Exit runs after all tables are loaded.
 */
using DataForm;
using Ionic.Zip;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

public class DBDataPatcher : MonoBehaviour
{
    #region Var

    // UI
    public UISlider  _progressBar;
    public UILabel   _labelFileSize;
    public UILabel   _labelFileDownLoading;
    public UILabel   _labelWaitNotice;
    public UILabel   _labelMemoryLoading;
    public GameObject _downloadingOffest;
    public GameObject _memoryLoadingOffset;


    /// <summary>
    /// Set by CheckGameDataVersion and invoked only from Exit. Exit checks it for null, so a
    /// missing callback is skipped.
    /// </summary>
    private System.Action<ePatchState> _onFinsh;
    /// <summary>
    /// Kept as a field so CreateTableDataFile can read the downloaded bytes after the coroutine
    /// resumes. Each download attempt replaces it.
    /// </summary>
    private UnityWebRequest _wwwWebRequest     = null;

    //Text
    string _fileName = string.Empty;
    /// <summary>
    /// SetFileDownLoadingText stores both parts. The UISetup methods pass _fileName back in, so
    /// only the state part changes between steps.
    /// </summary>
    string _downLoadingState = string.Empty;

    /// <summary>
    /// These notice texts stay empty until LoadString fills them from the UI string table during
    /// Init.
    /// </summary>
    string _waitNotice       = string.Empty;
    string _downNotice       = string.Empty;
    string _downloadCSV      = string.Empty;
    string _versionChecking  = string.Empty;
    string _downLoadFinsh    = string.Empty;    
    #endregion

    #region FixedParameter
    // 최대로 필요한 용량 mb 단위
    const int _needCSVSpaceTypeMB = 10;

    // 용량 고정 1572864kb
    const long _fixedfileSize = 1572864;

    #endregion

    #region Mono

    /// <summary>
    /// Hides both panels so neither shows before a version check starts.
    /// </summary>
    void Awake()
    {
        _memoryLoadingOffset.SetActive(false);
        _downloadingOffest.SetActive(false);
    }
    #endregion

    #region Proc

    void LoadString()
    {
        @_waitNotice      = DataString.GetUIString("ui_network_checking_string");
        @_downNotice      = DataString.GetUIString("ui_string_table_downloading_info");
        @_downloadCSV     = DataString.GetUIString("ui_downloading_info");
        @_versionChecking = DataString.GetUIString("ui_version_checking");
        @_downLoadFinsh   = DataString.GetUIString("ui_download_end");
    }

    /// <summary>
    /// The order of steps matters here. Both stored versions must be loaded before
    /// GameDataVersionCheck calls IsNewVersion, and the strings must be loaded before UISetupStart
    /// puts them on the labels.
    /// </summary>
    void Init()
    {
        //ui
        _memoryLoadingOffset.SetActive(false);
        _downloadingOffest.SetActive(false);
        LoadString();
        DBDataVersionManager.LoadFileTableVersionForDevice();
        DBDataVersionManager.LoadFileTableVersionFromResource();

        UISetupStart();
    }

    void SetFileDownLoadingText(string fileName, string downLoadingState)
    {
        _fileName       = fileName;
        _downLoadingState = downLoadingState;

        // The label text is "name state". With the empty _fileName it becomes " state", with a
        // leading space.
        BLUtils.SetLabelText(_labelFileDownLoading, string.Format("{0} {1}", _fileName, _downLoadingState));
    }
    #endregion

    #region UISetup

    void UISetupStart()
    {
        _progressBar.value    = 0.0f;
        _labelFileSize.text   = string.Empty;

        SetFileDownLoadingText(_fileName, _versionChecking);
        BLUtils.SetLabelText(_labelWaitNotice, _waitNotice);
    }

    void UISetupDownLoading()
    {
        SetFileDownLoadingText(_fileName, _downloadCSV);
        BLUtils.SetLabelText(_labelWaitNotice, _downNotice);
    }

    void UISetupDownLoadFinsh()
    {
        SetFileDownLoadingText(_fileName, _downLoadFinsh);
    }
    #endregion

    #region PUBLIC FUNC

    /// <summary>
    /// Init runs before the callback is stored, and the version check calls back synchronously. A
    /// "no" answer in the download popup exits the program without calling onCallback.
    /// </summary>
    public void CheckGameDataVersion(System.Action<ePatchState> onCallback)
    {
        Init();
        _onFinsh = onCallback;

        GameDataVersionCheck((ePatchState result) => 
        {
            if (result == ePatchState.None)
            {
                StartCoroutine(StartGameDataMemoryLoading());
            }
            else if (result == ePatchState.Need)
            {
                // The popup always shows the fixed _fixedfileSize rather than the real archive
                // size.
                BLUtils.CreateDownLoadNoticePop(_fixedfileSize, (bool onYes) =>
                {
                    if (onYes)
                    {
                        UISetupDownLoading();
                        StartGameDataDownLoad();
                    }
                    else
                    {
                        BLUtils.ExitProgrgram();
                    }
                });
            }
        });
    }

    #endregion

    void Exit()
    {
        if (null != _onFinsh)
        {
            _onFinsh(ePatchState.Complete);
        }
    }

    /// <summary>
    /// This calls back synchronously. When the server version is new, it is copied into
    /// _DownLoadCSVVersion first, so SaveFileTableVersionForDevice writes it after a successful
    /// download.
    /// </summary>
    void GameDataVersionCheck(System.Action<ePatchState> onCallback)
    {
        if (DBDataVersionManager.IsNewVersion(Singleton<PublisherManager>._Instance.GetGameDataVersion()))
        {
            DBDataVersionManager._DownLoadCSVVersion = Singleton<PublisherManager>._Instance.GetGameDataVersion();
            onCallback(ePatchState.Need);
        }
        else
        {
            onCallback(ePatchState.None);
        }
    }

    void StartGameDataDownLoad()
    {
        // If the storage check fails, a popup appears and its OK re-enters this method. The check
        // repeats until it passes, and the download starts only after that.
        if(BLUtils.CanWriteStorage(_needCSVSpaceTypeMB) == false)
        {
            // The size is formatted with two decimals, so 1572864 appears as "1572864.00".
            string value = DataString.GetUIString("storage_check_error_string", "<>value<>", _fixedfileSize.ToString("0.00"));

            //저장 공간이 없으면 저장 공간 알림 팝업 생성
            BLUtils.CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_1,
                                             value,
                                             DataString.GetUIString("common_pop_button_ok_button"),
                                             (bool ok) =>
                                             {
                                                 StartGameDataDownLoad();
                                             });
            return;
        }

        _downloadingOffest.SetActive(true);

        StartCoroutine(DownLoadGameData((ePatchState downloadResult) =>
        {
            if(downloadResult == ePatchState.Complete)
            {
                //all patch finsh
                UISetupDownLoadFinsh();
                // The tables are loaded from the freshly unpacked files. This is the same path a
                // device that is already up to date takes.
                StartCoroutine(StartGameDataMemoryLoading());
            }
            else if (downloadResult == ePatchState.Error)
            {
                // A failed request is retried once the player confirms the notice.
                BLUtils.CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_1,
                                                 DataString.GetUIString("ui_network_check_string"),
                                                 DataString.GetUIString("common_pop_button_ok_button"),
                                                 (bool ok) =>
                                                 {
                                                     StartGameDataDownLoad();
                                                 });
            }
        }));
    }

    /// <summary>
    /// This resets and reloads the UI strings, then clears GameData and loads one table per frame.
    /// Yielding the reused WaitForEndOfFrame between tables lets the loading panel redraw. Exit
    /// runs only after the last table.
    /// </summary>
    IEnumerator StartGameDataMemoryLoading()
    {
        _downloadingOffest.SetActive(false);
        _memoryLoadingOffset.SetActive(true);

        //table load
        SingletonMono<DataString>.Instance.ResetUIString();
        SingletonMono<DataString>.Instance.LoadAllTable(true);

        string[] tableNames = GameData.GetTableName();
        int length = tableNames.Length;

        // Clearing first ensures that no table from the previous data set stays in memory
        // alongside the reloaded ones.
        Singleton<GameData>._Instance.ClearAllTable();

        WaitForEndOfFrame endOfFrame = new WaitForEndOfFrame();
        _labelMemoryLoading.text = string.Format("Loading...");
        for (int i = 0; i < length; ++i)
        {
            Singleton<GameData>._Instance.LoadTable(tableNames[i]);
            yield return endOfFrame;
        }

        Exit();
        yield return null;
	}

    #region web

    /// <summary>
    /// Any non-null request error reports Error and leaves the existing files and stored version
    /// untouched. On success, the device version is saved only after unpacking and renaming, so an
    /// exception there leaves the old version recorded.
    /// </summary>
    public IEnumerator DownLoadGameData(System.Action<ePatchState> onCallback)
    {
        _wwwWebRequest = UnityWebRequest.Get(Singleton<PublisherManager>._Instance.GetCSVDownLoadURL());
        yield return _wwwWebRequest.SendWebRequest();

        if (_wwwWebRequest.error == null)
        {
            // The old folder is removed before unpacking, so no file from the previous version
            // remains next to the new ones.
            DeleteOldVersionFiles();
            CreateTableDataFile(BLUtils.GetGameDataSavePath());
            DBDataVersionManager.SaveFileTableVersionForDevice();
            onCallback(ePatchState.Complete);
        }
        else
        {
            onCallback(ePatchState.Error);
        }
    }
    #endregion

    void CreateTableDataFile(string dbPath)
    {
        // CreateDirectory does nothing if the folder already exists, so the unpack target is
        // present either way.
        Directory.CreateDirectory(dbPath);
        BLUtils.RemoveFile(dbPath);
        // The archive is unpacked straight from the response bytes held in _wwwWebRequest. This is
        // why that request must still be the one from the current download.
        SharpZibFast.DeCompressionFastZip(_wwwWebRequest.downloadHandler.data, dbPath);

        SaveFileNameByCrypt();
    }

    void SaveFileNameByCrypt()
    {
        // Only top-level .bin files in the save path are renamed. Other extensions keep their
        // names.
        string[] files = Directory.GetFiles(BLUtils.GetGameDataSavePath(), "*.bin");
        
        for(int i = 0; i < files.Length; i++)
        {
            string originPath     = Path.GetFileName(files[i]);
            // The new name is the AES-encrypted file name made with the base key. The new path is
            // built by substituting this name for the original one inside the full path.
            string encryptFileName   = BLCrypto.EncryptAESFileName(Path.GetFileName(files[i]), BLUtils.GetBLBaseCryptKey());

            File.Move(files[i], files[i].Replace(originPath, encryptFileName));
        }
    }

    void DeleteOldVersionFiles()
    {
        // On the first download there is no folder yet, so nothing is deleted.
        if (!Directory.Exists(BLUtils.GetGameDataSavePath()))
        {
            return;
        }

        BLUtils.RemoveDirectory(BLUtils.GetGameDataSavePath());
    }
}
