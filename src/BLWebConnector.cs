/*
 * Sends string payloads to a game server by HTTP POST and turns each reply into a QueryResult
 * handed to the caller's callback. Query builds the request against the shared static URL and can
 * encrypt the payload into a single form field. OnResult maps the request's final state to an
 * error code and localized message. Requests that end in any state but Finished can also raise a
 * network error popup, which ShowErrorPop keeps to one at a time. All state is static, so the URL,
 * key and popup are shared by every caller.
 */
using System;
using BestHTTP;
using SimpleJSON;
using UnityEngine;

public class BLWebConnector : SingletonMono<BLWebConnector>
{
    /// <summary>
    /// Target of every Query call; DownloadFromURL overwrites it, and the new address stays in
    /// effect for later calls.
    /// </summary>
    private static string _url = ServerHostConfig.Url("http://10.1.30.5:8080/ItemList?UserIdx=311");

    public static string _URL
    {
        get { return _url; }
        set { _url = value; }
    }

    /// <summary>
    /// AES key used both to encrypt outgoing payloads and to decrypt replies when useCrypt is on.
    /// </summary>
    static string _query_key = BLUtils.GetBLBaseCryptKey();

    /// <summary>
    /// Controls both payload encryption in Query and reply decryption in OnResult, so the two
    /// directions switch together.
    /// </summary>
    static bool useCrypt = false;

    /// <summary>
    /// Last popup created by ShowErrorPop; null until the first failed request with auto popup on.
    /// </summary>
    static GameObject errorPop = null;

    /// <summary>
    /// persistent url를 POST 방식으로 호출합니다.
    /// </summary>
    public static void Query(string input, Action<QueryResult> callback, bool isAutoErrorPop = true)
    {
        // BestHTTP runs the callback once the request reaches a final state; input is captured so
        // the result can carry the sent payload back to the caller.
        var request = new HTTPRequest(new Uri(_url), HTTPMethods.Post, (req, response) => OnResult(req, response, callback, isAutoErrorPop, input));

        // If encryption throws, EncryptData first reports through the callback and then rethrows,
        // so Send is never reached.
        request.AddField("BLTest", useCrypt == true ? EncryptData(input, callback) : input);

        request.Send();
    }

    private static void OnResult(HTTPRequest req, HTTPResponse response, Action<QueryResult> callback, bool isAutoErrorPop, string input)
    {
        // Stays empty for the Error case, so that result carries an empty message; QueryResult
        // still marks it failed through its error code.
        var defaultErrorMsg = string.Empty;

        switch (req.State)
        {
            // Ing request
            case HTTPRequestStates.Processing:
                defaultErrorMsg = DataString.GetUIString("ui_networking_string");
                break;

            // The request finished without any problem.
            case HTTPRequestStates.Finished:
                string data = useCrypt == true ? BLCrypto.DecryptAES(response.DataAsText, _query_key) : response.DataAsText;

                CheckDefaultError(DefaultNetError.E_None);
                // A null error plus E_None makes QueryResult set isSuccess; the payload passed on
                // is the raw response bytes.
                callback(new QueryResult(response.Data, null, DefaultNetError.E_None, input));

                break;

            // Request 발송 중 error 가 발생했을 경우 (Internet 이 되지 않을 때)
            case HTTPRequestStates.Error:
                callback(new QueryResult(null, defaultErrorMsg, DefaultNetError.E_Net_Error));

                break;

            // The request aborted, initiated by the user.
            case HTTPRequestStates.Aborted:
                defaultErrorMsg = DataString.GetUIString("ui_string_link_request_stop");
                callback(new QueryResult(null, defaultErrorMsg, DefaultNetError.E_Net_Aborted));
                break;

            // Connecting to the server is timed out.
            case HTTPRequestStates.ConnectionTimedOut:
                defaultErrorMsg = DataString.GetUIString("ui_conneting_time_over");
                callback(new QueryResult(null, defaultErrorMsg, DefaultNetError.E_Net_ConnectionTimedOut));
                break;

            // The request didn't finished in the given time.
            case HTTPRequestStates.TimedOut:
                defaultErrorMsg = DataString.GetUIString("ui_network_time_error");
                callback(new QueryResult((byte[])null, defaultErrorMsg, DefaultNetError.E_Net_TimedOut));
                break;
        }

        // Runs for every state except Finished, so with auto popup on only a failed reply opens
        // the error popup.
        if (isAutoErrorPop == true && req.State != HTTPRequestStates.Finished)
        {
            ShowErrorPop(req.State);
        }
    }

    /// <summary>
    /// Encrypts with the shared key. On failure the callback receives an E_Encryption_901 result
    /// with the exception message, then the exception propagates to Query's caller.
    /// </summary>
    static string EncryptData(string data, Action<QueryResult> callback)
    {
        try
        {
            data = BLCrypto.EncryptAES(data, _query_key);
        }
        catch (Exception e)
        {
            callback(new QueryResult(null, e.Message, DefaultNetError.E_Encryption_901));
            throw e;
        }

        return data;
    }

    /// <summary>
    /// Maps a network error code to its localized text through LangManager. Codes without a case
    /// give null, and the code whose numeric value is 0 returns null regardless of the switch.
    /// Example: E_Net_Aborted and E_Net_TimedOut both resolve the same text key.
    /// </summary>
    static string CheckDefaultError(DefaultNetError ErrorCode)
    {
        string defaultErrorString = null;

        switch (ErrorCode)
        {
            case DefaultNetError.E_Encryption_901:
                defaultErrorString = LangManager.GetStr("NetEnCrypteError");
                break;

            case DefaultNetError.E_Server_Maintenance_902:
                defaultErrorString = LangManager.GetStr("NetServerMaintenance");
                break;

            case DefaultNetError.E_Connection_duration_903:
                defaultErrorString = LangManager.GetStr("NetError");
                break;

            case DefaultNetError.E_Blocked_users_904:
                defaultErrorString = LangManager.GetStr("NetBlockUser");
                break;

            case DefaultNetError.E_Not_enter_999:
                defaultErrorString = LangManager.GetStr("NetNotEnter");
                break;

            case DefaultNetError.E_Data_format_error_910:
                defaultErrorString = LangManager.GetStr("NetDataFormatError");
                break;

            case DefaultNetError.E_Data_format_error_905:
                defaultErrorString = LangManager.GetStr("NetDataFormatError");
                break;

            case DefaultNetError.E_Net_ConnectionTimedOut:
                defaultErrorString = LangManager.GetStr("NetConnectTimeout");
                break;

            case DefaultNetError.E_Net_Aborted:
                defaultErrorString = LangManager.GetStr("NetTimeOut");
                break;

            case DefaultNetError.E_Net_TimedOut:
                defaultErrorString = LangManager.GetStr("NetTimeOut");
                break;

            case DefaultNetError.E_Net_Error:
                defaultErrorString = LangManager.GetStr("NetError");
                break;

            case DefaultNetError.E_DB_Error__995:
                defaultErrorString = LangManager.GetStr("NetDBError");
                break;

            case DefaultNetError.E_SAME_LOGIN_989:
                defaultErrorString = LangManager.GetStr("NetSameLogin");
                break;
        }

        if (ErrorCode == 0)
            return null;
        return defaultErrorString;
    }

    /// <summary>
    /// Parses JSON text with SimpleJSON and returns the root node.
    /// </summary>
    public static JSONNode GetJSJONData(string data)
    {
        var jsonData = JSONNode.Parse(data);
        return jsonData;
    }

    /// <summary>
    /// Reads the reply's status field as an int through SimpleJSON's AsInt.
    /// </summary>
    public static int GetRevStatus(JSONNode revData)
    {
        var status = revData["status"].AsInt;
        return status;
    }

    /// <summary>
    /// Keeps at most one error popup: any earlier one is destroyed before a fresh NetError_Pop
    /// prefab is attached under the error popup layer.
    /// </summary>
    private static void ShowErrorPop(HTTPRequestStates state)
    {
        if (errorPop != null)
        {
            UnityEngine.GameObject.Destroy(errorPop);
        }

        errorPop = NGUITools.AddChild(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_Error), ResourceManager.LoadFromResourcesFolder("ErrorPop/NetError_Pop") as GameObject);
    }

    /// <summary>
    /// Posts to any URL without the automatic popup. _URL must be set first because Query reads the
    /// static field, and the change persists for later Query calls.
    /// </summary>
    public static void DownloadFromURL(string input, string url, Action<QueryResult> result)
    {
        _URL = url;
        Query(input, result, false);
    }
}
