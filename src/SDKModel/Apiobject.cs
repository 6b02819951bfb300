/*
 * Bridges Unity code to a Java launcher class on Android. Every public method except the callbacks
 * does the same thing: it reads the current Unity activity and calls a static Java method on the
 * launcher, passing the activity first and then its own arguments. Several Java method names
 * differ from the C# names. The callbacks at the end each receive one string and log it, and two
 * of them also call back into the bridge. The bridge keeps no state between calls, and each call
 * opens and disposes its own JNI class wrappers. The SDKModel namespace adds a plain holder of
 * player and server strings that start and reset empty.
 */
using UnityEngine;
using SDKModel;
using System;

/// <summary>
/// Has no fields, so this side enforces no order of calls; any ordering the Java side needs has to
/// come from the caller.
/// </summary>
public class Apiobject : MonoBehaviour {

	void Start () {
           
    }

    void OnGUI()
    {
    }

    public void Login()
    {
        // Disposing each AndroidJavaClass at the end of its using block releases its JNI
        // reference. currentActivity is read from Unity's static UnityPlayer.currentActivity
        // field, which points at the running activity.
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            // The class name must match the Java class exactly, package included. The same string
            // is repeated in every method, so a rename has to be made in each one.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.jaldarex.gfpb.Launcher"))
            {
               
                if (jc != null)
                {
                    // CallStatic looks up the Java method by name and by a signature built from
                    // the argument types, so the Java side needs a static Login that takes the
                    // activity as its only argument.
                    jc.CallStatic("Login", currentActivity);
                }
            }
        }
    }

    public void Logout()
    {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            using (AndroidJavaClass jc = new AndroidJavaClass("com.jaldarex.gfpb.Launcher"))
            {

                if (jc != null)
                {
                    jc.CallStatic("Logout", currentActivity);
                }
            }
        }
    }

    public void InitMycardVersion()
    {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            using (AndroidJavaClass jc = new AndroidJavaClass("com.jaldarex.gfpb.Launcher"))
            {

                if (jc != null)
                {
                    // The Java name Initialmycardversion differs in case from the C# method name.
                    // JNI lookup is case-sensitive, so this string must match the Java spelling
                    // exactly.
                    jc.CallStatic("Initialmycardversion", currentActivity);
                }
            }
        }
    }

    public void InitGoogleVersion()
    {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            using (AndroidJavaClass jc = new AndroidJavaClass("com.jaldarex.gfpb.Launcher"))
            {

                if (jc != null)
                {
                    // As with the other init call, this string, not the C# method name, is what
                    // must match the Java side.
                    jc.CallStatic("Initialgoogleversion", currentActivity);
                }
            }
        }
    }

    public void BillingConfig(string serverid, string roleid, string rolename)
    {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            using (AndroidJavaClass jc = new AndroidJavaClass("com.jaldarex.gfpb.Launcher"))
            {

                if (jc != null)
                {
                    // The three strings follow the activity in the order server, role id, role
                    // name. Swapping them would raise no error, because all three are strings.
                    jc.CallStatic("BillingConfig", currentActivity, serverid, roleid, rolename);
                }
            }
        }
    }

    public void InitBtn()
    {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            using (AndroidJavaClass jc = new AndroidJavaClass("com.jaldarex.gfpb.Launcher"))
            {

                if (jc != null)
                {
                    // Also called from LoginCallback, so this Java call runs again after every
                    // login callback.
                    jc.CallStatic("InitBtn", currentActivity);
                }
            }
        }
    }

    
    public void showFacebookShareLink(string share_url)
    {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            using (AndroidJavaClass jc = new AndroidJavaClass("com.jaldarex.gfpb.Launcher"))
            {

                if (jc != null)
                {
                    // share_url is forwarded as-is, and an empty string still makes the call
                    // because nothing is checked here.
                    jc.CallStatic("showFacebookShareLink", currentActivity, share_url);
                }
            }
        }
    }

    public void showFacebookSharePhotos(string[] img_url)
    {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            using (AndroidJavaClass jc = new AndroidJavaClass("com.jaldarex.gfpb.Launcher"))
            {

                if (jc != null)
                {
                    // Unity marshals the C# string array into a Java String array, so the Java
                    // method's second parameter must be an array.
                    jc.CallStatic("showFacebookSharePhotos", currentActivity, img_url);
                }
            }
        }
    }

    /// <summary>
    /// CallStatic&lt;bool&gt; needs the Java method to return a boolean. The final return false is
    /// reached only if the call branch is skipped.
    /// </summary>
    public bool getAccountGuestOrNot()
    {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            using (AndroidJavaClass jc = new AndroidJavaClass("com.jaldarex.gfpb.Launcher"))
            {
                if (jc != null)
                {
                   return jc.CallStatic<bool>("getAccountGuestOrNot", currentActivity);
                }
            }
        }
        return false;
    }

    public void MycardBilling(string paykind, string serverid, string facextra)
    {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            using (AndroidJavaClass jc = new AndroidJavaClass("com.jaldarex.gfpb.Launcher"))
            {

                if (jc != null)
                {
                    // The C# method MycardBilling maps to the Java method Billingdirectpay.
                    // facextra is forwarded as an opaque string; the sample caller passes a small
                    // JSON object naming the item.
                    jc.CallStatic("Billingdirectpay", currentActivity, paykind, serverid, facextra);
                }
            }
        }
    }

    public void CdkeyResponse(string cdkey, int retcode, string message)
    {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            using (AndroidJavaClass jc = new AndroidJavaClass("com.jaldarex.gfpb.Launcher"))
            {

                if (jc != null)
                {
                    // retcode crosses as a Java int after cdkey, and the Java method is named
                    // setcdkeyResponse.
                    jc.CallStatic("setcdkeyResponse", currentActivity, cdkey, retcode, message);
                }
            }
        }
    }

    /// <summary>
    /// Adds receipt data and a signature after the price. price is a C# float, so the Java
    /// parameter must be float rather than double for the signature lookup to succeed.
    /// </summary>
    public void setPurchase(string name, string currnecy, float price, String google_receipt_data, String google_receipt_signature)
    {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            using (AndroidJavaClass jc = new AndroidJavaClass("com.jaldarex.gfpb.Launcher"))
            {

                if (jc != null)
                {
                    jc.CallStatic("sendPurchase", currentActivity, name, currnecy, price, google_receipt_data, google_receipt_signature);
                }
            }
        }
    }

    /// <summary>
    /// Uses the same Java name, sendPurchase, with fewer arguments, so it relies on a separate Java
    /// overload taking the activity, two strings and a float.
    /// </summary>
    public void setPurchase(string name, string currnecy, float price)
    {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            using (AndroidJavaClass jc = new AndroidJavaClass("com.jaldarex.gfpb.Launcher"))
            {

                if (jc != null)
                {
                    jc.CallStatic("sendPurchase", currentActivity, name, currnecy, price);
                }
            }
        }
    }

    /// <summary>
    /// key and value are sent as two separate String arrays. Nothing here checks that their lengths
    /// match, so any pairing is left to the Java side.
    /// </summary>
    public void setEvent(string name, string[] key, string[] value)
    {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            using (AndroidJavaClass jc = new AndroidJavaClass("com.jaldarex.gfpb.Launcher"))
            {

                if (jc != null)
                {
                    jc.CallStatic("sendEvent", currentActivity, name, key, value);
                }
            }
        }
    }

    /// <summary>
    /// Each callback takes one string, the shape UnitySendMessage can invoke by name. Renaming one
    /// would break such a call without any compile error.
    /// </summary>
    public void LoginCallback(string parameterObj)
    {
        // InitBtn runs before the payload is logged, so an exception from that Java call would
        // skip the log line.
        InitBtn();
        Debug.Log(parameterObj);
    }

    public void FbshareCallback(string parameterObj)
    {
        Debug.Log(parameterObj);
    }

    public void MycardCallback(string parameterObj)
    {
        Debug.Log(parameterObj);
    }

    public void RegistCdkeyCallback(string parameterObj)
    {
        Debug.Log(parameterObj);
        // Echoes the received string back as the cdkey, with retcode 1 and a fixed message, so
        // every callback here gets the same answer whatever its content.
        CdkeyResponse(parameterObj, 1, "成功");
    }

    public void GooglePaymentCallback(string parameterObj)
    {
        Debug.Log(parameterObj);
    }
}

namespace SDKModel
{
    /// <summary>
    /// Plain holder of twelve string fields for account, server and role data. Level and balance
    /// are strings too, and no value is validated.
    /// </summary>
    class SDKUserInfo
    {
        private string gameUid;
        private string channelOid;
        private string accessToken;
        private string serverId;
        private string serverName;
        private string roleId;
        private string roleName;
        private string roleLevel;
        private string partyName;
        private string balance;
        private string vipLevel;
        private string roleCreateTime;

        /// <summary>
        /// Starts every field as string.Empty, so readers see null only if a setter assigns it.
        /// This list must stay in step with Clear when a field is added.
        /// </summary>
        public SDKUserInfo()
        {
            this.gameUid = string.Empty;
            this.channelOid = string.Empty;
            this.accessToken = string.Empty;
            this.serverId = string.Empty;
            this.serverName = string.Empty;
            this.roleId = string.Empty;
            this.roleName = string.Empty;
            this.roleLevel = string.Empty;
            this.partyName = string.Empty;
            this.balance = string.Empty;
            this.vipLevel = string.Empty;
            this.roleCreateTime = string.Empty;
        }

        /// <summary>
        /// Resets the same twelve fields to string.Empty, returning the object to its freshly
        /// constructed state.
        /// </summary>
        public void Clear()
        {
            this.gameUid = string.Empty;
            this.channelOid = string.Empty;
            this.accessToken = string.Empty;
            this.serverId = string.Empty;
            this.serverName = string.Empty;
            this.roleId = string.Empty;
            this.roleName = string.Empty;
            this.roleLevel = string.Empty;
            this.partyName = string.Empty;
            this.balance = string.Empty;
            this.vipLevel = string.Empty;
            this.roleCreateTime = string.Empty;
        }

        /// <summary>
        /// The properties pass values straight through with no checks. Assigning null stores null
        /// until Clear replaces it.
        /// </summary>
        public string GameUid
        {
            get
            {
                return gameUid;
            }

            set
            {
                gameUid = value;
            }
        }

        public string ChannelOid
        {
            get
            {
                return channelOid;
            }

            set
            {
                channelOid = value;
            }
        }

        public string AccessToken
        {
            get
            {
                return accessToken;
            }

            set
            {
                accessToken = value;
            }
        }

        public string ServerId
        {
            get
            {
                return serverId;
            }

            set
            {
                serverId = value;
            }
        }

        public string ServerName
        {
            get
            {
                return serverName;
            }

            set
            {
                serverName = value;
            }
        }

        public string RoleId
        {
            get
            {
                return roleId;
            }

            set
            {
                roleId = value;
            }
        }

        public string RoleName
        {
            get
            {
                return roleName;
            }

            set
            {
                roleName = value;
            }
        }

        public string RoleLevel
        {
            get
            {
                return roleLevel;
            }

            set
            {
                roleLevel = value;
            }
        }

        public string PartyName
        {
            get
            {
                return partyName;
            }

            set
            {
                partyName = value;
            }
        }

        public string Balance
        {
            get
            {
                return balance;
            }

            set
            {
                balance = value;
            }
        }

        public string VipLevel
        {
            get
            {
                return vipLevel;
            }

            set
            {
                vipLevel = value;
            }
        }

        public string RoleCreateTime
        {
            get
            {
                return roleCreateTime;
            }

            set
            {
                roleCreateTime = value;
            }
        }
    }
}
