using System.Collections.Generic;
using System.Net.NetworkInformation;
using LitJson;
using UnityEngine;

namespace WellaTra
{
    /// <summary>
    /// The platform SDK's helpers when no device SDK is there: gateway address and headers, device
    /// values for the logs, and the result text handed to ResultCallback.
    /// </summary>
    public static class WindowsUtils
    {
        public static string GetGateWayUrl()
        {
            return ServerHostConfig.Url("http://gateway.publisher.example").TrimEnd('/');
        }

        public static Dictionary<string, string> SetGatewayHeader(string data)
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// The SDK result form: state_code, message and (when there is one) data.
        /// </summary>
        public static string GetCallbackResultString(int stateCode, object data, string message)
        {
            JsonData result = new JsonData();
            result["state_code"] = stateCode;
            result["message"] = message;
            if (data is JsonData)
                result["data"] = (JsonData)data;
            else if (data != null)
                result["data"] = data.ToString();
            return result.ToJson();
        }

        public static string GetMacAddress()
        {
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.OperationalStatus == OperationalStatus.Up && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    return nic.GetPhysicalAddress().ToString();
            }
            return string.Empty;
        }

        public static string GetNetWorkType()
        {
            return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ? "wifi" : "mobile";
        }
    }
}
