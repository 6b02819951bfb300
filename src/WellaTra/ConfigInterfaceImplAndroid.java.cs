/*
 * Android implementation of ConfigInterface in which each getter makes a static call, by the same
 * method name, on the Java ConfigBridge class through AndroidJavaClass. Exceptions from the bridge
 * are logged with Debug.LogError and replaced by default(T), so a failed query yields false, 0 or
 * null instead of throwing. All values are fetched on each call; nothing is cached.
 */
using System;
using UnityEngine;

namespace WellaTra
{
    public class ConfigInterfaceImplAndroid : ConfigInterface
    {
        /// <summary>
        /// Bound once in the constructor; AndroidJavaClass only works inside an Android player.
        /// </summary>
        AndroidJavaClass javaClass = null;

        public ConfigInterfaceImplAndroid()
        {
            javaClass = new AndroidJavaClass("com.welmeria.mgp.sdk.platform.api.unity.ConfigBridge");
        }
        /// <summary>
        /// T must match the Java method's return type. A failed call returns default(T); for mode()
        /// that is 0, the same number as release mode.
        /// </summary>
        private T SDKStaticCall<T>(string method, params object[] param)
        {
            try
            {
                return javaClass.CallStatic<T>(method, param);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }

            return default(T);
        }

        private void SDKStaticCall(string method, params object[] param)
        {
            try
            {
                javaClass.CallStatic(method, param);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
        /// <summary>
        /// Falls back to false if the bridge call fails.
        /// </summary>
        public override bool isLog()
        {
            return SDKStaticCall<bool>("isLog");
        }

        public override string ip()
        {
            return SDKStaticCall<string>("ip");
        }

        /**
         * 0: 正式模式
         * 1: 测试模式
         */
        public override int mode()
        {
            return SDKStaticCall<int>("mode");
        }

        public override bool isLandscape()
        {
            return SDKStaticCall<bool>("isLandscape");
        }

        public override string appVersionName()
        {
            return SDKStaticCall<string>("appVersionName");
        }

        public override int appVersionCode()
        {
            return SDKStaticCall<int>("appVersionCode");
        }

        public override string deviceId()
        {
            return SDKStaticCall<string>("deviceId");
        }

        public override string sdkVersionName()
        {
            return SDKStaticCall<string>("sdkVersionName");
        }

        public override int sdkVersionCode()
        {
            return SDKStaticCall<int>("sdkVersionCode");
        }

        public override string channelVersion()
        {
            return SDKStaticCall<string>("channelVersion");
        }

        public override string appKey()
        {
            return SDKStaticCall<string>("appKey");
        }

        public override string appSecret()
        {
            return SDKStaticCall<string>("appSecret");
        }

        public override string channelId()
        {
            return SDKStaticCall<string>("channelId");
        }

        public override string cmbiChannelId()
        {
            return SDKStaticCall<string>("cmbiChannelId");
        }

        public override string appName()
        {
            return SDKStaticCall<string>("appName");
        }

        public override string networkType()
        {
            return SDKStaticCall<string>("networkType");
        }
    }
}
