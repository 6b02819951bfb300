/*
 * Turns server error codes into popups and follow-up actions. Each code string is parsed to an
 * int. Values of 10000 or more all share the table entry for 10000, and smaller ones are looked up
 * in the NetWorkError table. An entry's PopStyleIndex picks an instant popup or a confirm dialog.
 * Its CloseAction names a callback in _callbacks, such as a logout and restart, a return to the
 * lobby or a withdrawal cancel. Init must register those callbacks before any close action can
 * run.
 */
using System;
using System.Collections.Generic;
using DataTable;
using Network;
using DataForm;

public class NetWorkErrorManager : Singleton<NetWorkErrorManager>
{
    public enum eNetWorkErrorPopStyle
    {
        /// <summary>
        /// Starts at 1 so it matches PopStyleIndex values in the table. Any other value falls to
        /// the confirm-dialog branch.
        /// </summary>
        eInstancePopup = 1,
        eDialoguePopup,
        max
    }

    #region private data

    private const string _closeActionNon = "non";
    /// <summary>
    /// Codes at or above this value are grouped as database errors, and the table row at this exact
    /// key supplies their message.
    /// </summary>
    private const int _dbErrorCodeRange = 10000;

    /// <summary>
    /// Maps a table CloseAction string to the method it triggers. It is filled once in Init.
    /// </summary>
    private Dictionary<string, Action> _callbacks = new Dictionary<string, Action>();

    #endregion

    #region Init

    protected override void Init()
    {
        base.Init();
        RegistCallback();
    }

    #endregion

    #region Regist Callback

    private void RegistCallback()
    {
        // Dictionary.Add throws on a duplicate key, so registration must run only once per
        // instance.
        _callbacks.Add("ExistSession", ExistSession);
        _callbacks.Add("ErrorSession", RestartGame);
        _callbacks.Add("usercancle", UserOutCancel);
        _callbacks.Add("ErrorDuplicateAccount", ErrorDuplicateAccount);
        _callbacks.Add("GuildError", GuildError);
    }

    #endregion

    #region CreateErrorMsg

    public void CreateDialogueErrorMsg(string strError)
    {
        // Convert.ToInt32 throws FormatException on non-numeric text, and a null string becomes 0.
        var key = Convert.ToInt32(strError);

        // For example, "10003" gives 10003, which is at least 10000, so the shared database
        // message is shown instead of a lookup.
        if (IsSystemDBError(key))
        {

            SystemDBError();
            return;
        }

        var error = GameData.GetTable<DataTable.NetWorkError>().GetData(key);
        // A missing entry already shows a "no info for code" popup inside IsEmptyOrNull, so there
        // is nothing left to do.
        if (IsEmptyOrNull(error, strError))
        {
            return;
        }

        SetErrorPop(error);
    }

    private void SetErrorPop(DataForm.NetWorkError error)
    {
        // An empty CloseAction or "non" means the popup is the whole response.
        if (string.IsNullOrEmpty(error.CloseAction) || error.CloseAction.Equals(_closeActionNon))
        {
            if (error.PopStyleIndex == (int)eNetWorkErrorPopStyle.eInstancePopup)
            {
                BLUtils.CreateDialoguePopInstance(error._errorMessage);
            }
            else
            {
                BLUtils.CreateDialoguePopErrorConfirm(error._errorMessage);
            }
        }
        else
        {
            if (error.PopStyleIndex == (int)eNetWorkErrorPopStyle.eInstancePopup)
            {
                BLUtils.CreateDialoguePopInstance(error._errorMessage);
                // An instant popup has no button to wait for, so the close action runs right away.
                GetErrorProcess(error.CloseAction);
            }
            else
            {
                BLUtils.CreateDialoguePopErrorConfirm(error._errorMessage, (bool onclick) =>
                {
                    // For confirm dialogs, the close action waits until the player dismisses the
                    // popup.
                    GetErrorProcess(error.CloseAction);
                });
            }
        }
    }

    #endregion

    #region IsPoweredErrorMsg - Back Server 처리했는지 확인

    /// <summary>
    /// Returns true only for a table entry below 10000 whose CloseAction is set and not "non",
    /// meaning a follow-up action will handle the error.
    /// </summary>
    public bool IsPoweredErrorMsg(string strError)
    {
        var key = Convert.ToInt32(strError);
        var error = GameData.GetTable<DataTable.NetWorkError>().GetData(key);

        if (IsSystemDBError(key) || error == null)
            return false;

        if (!string.IsNullOrEmpty(error.CloseAction) && !error.CloseAction.Equals(_closeActionNon))
            return true;

        return false;
    }

    #endregion

    #region CreateInstanceErroeMsg

    public void CreateInstanceErroeMsg(int errorKey)
    {
        var error = GameData.GetTable<DataTable.NetWorkError>().GetData(errorKey);
        if (error == null)
        {
            return;
        }

        BLUtils.CreateDialoguePopInstance(error._errorMessage);
    }

    #endregion

    #region Exception Pop

    /// <summary>
    /// Shows the exception details in a confirm popup that exits the program when closed, then
    /// rethrows so the caller's flow stops here.
    /// </summary>
    public void ExceptionPop(Exception ex, string text, string functionName)
    {
        var log = "Error: " + text + " functionName: " + functionName + " : " + ex;
        BLUtils.CreateDialoguePopErrorConfirm(log,
            (bool result) =>
            {
                BLUtils.ExitProgrgram();
            });

        throw ex;
    }

    #endregion

    #region Private funcs

    private bool IsEmptyOrNull(DataForm.NetWorkError error, string errorKey)
    {
        if (error == null)
        {
            BLUtils.CreateDialoguePopErrorConfirm(DataString.GetUIString("ui_not_error_code_info", new string[] { "{0}", errorKey}));
            return true;
        }

        return false;
    }

    private bool IsSystemDBError(int errorKey)
    {
        return errorKey >= _dbErrorCodeRange;
    }

    private void GetErrorProcess(string closeAction)
    {
        Action callback;
        // An unregistered CloseAction is ignored, leaving only the popup.
        if (_callbacks.TryGetValue(closeAction, out callback))
        {
            callback();
        }
    }

    private void SystemDBError()
    {
        // Every database error reads its message from the row keyed exactly 10000.
        var error = GameData.GetTable<DataTable.NetWorkError>().GetData(_dbErrorCodeRange);
        BLUtils.CreateDialoguePopErrorConfirm(error._errorMessage);
    }

    #endregion

    #region Callback Apply

    static Action<bool> _onYes;
    static Action<bool> _onOK;
    static Action<string> _onLoadErrorLog;
    static Action<bool> _onReportConfirm;

    /// <summary>
    /// If a logout is possible, the game restarts after the server answers the logout. Otherwise it
    /// restarts at once.
    /// </summary>
    public void ExistSession()
    {
        if (!Network.ServerControl._RealServer.CanLogout())
        {
            RestartGame();
            return;
        }

        Network.ServerControl._RealServer.Logout((string result) =>
        {
            RestartGame();
        });
    }

    public void LogoutWithRestartApp()
    {
        ExistSession();
    }

    public void RestartGame()
    {
        // Tutorial, UI and channel state are reset before the stored last-run key is cleared.
        TutorialManager.Instance.StopTutorial(false);
        UIManager._Instance.GameRestart();
        Singleton<GameServerChannelManager>._Instance.Clear();

        // 마지막 킨 타입 초기화
        PlayerPrefsKey.InitPlayerPrefsKey();
    }

    private void GuildError()
    {
        GuildHelper.IgnoreGuildWithDrawNotice();
        UIManager._Instance.ReleaseGuildChattig();
        UIManager._Instance.ReleaseAll();
        // Guild UI and chat are released before the lobby scene loads again.
        SceneLoader.LoadScene(eBLSceneName.main_lobby);
    }

    public void ErrorDuplicateAccount()
    {
        ExistSession();
    }

    /// <summary>
    /// Asks whether to cancel the account withdrawal. On yes, it sends the login panel's stored
    /// email and password to the server and then tells the player to log in again. A no answer does
    /// nothing.
    /// </summary>
    private void UserOutCancel()
    {
        BLUtils.CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_1,
            DataString.GetUIString("ui_leave_message") + DataString.GetUIString("ui_leave_cancel_message"),
            DataString.GetUIString("Dialogue_Yes"), DataString.GetUIString("Dialogue_No"),
            (bool onYes) =>
            {
                if (onYes)
                {
                    Network.ServerControl._RealServer.UserOutCancel(LoginPanel._EMail, LoginPanel._Password, (string logout) =>
                    {
                        BLUtils.CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_1, DataString.GetUIString("ui_leave_cancel_retry_login"),
                            DataString.GetUIString("common_pop_button_ok_button"),
                            (bool ok) =>
                            {
                            });
                    });
                }
            });
    }

    #endregion
}
