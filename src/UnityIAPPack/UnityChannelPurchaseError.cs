/*
 * Serializable shape that pairs an error text with its purchase details.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

namespace UnityIAPPack
{
    [Serializable]
    public class UnityChannelPurchaseError
    {
        public string error;
        public UnityChannelPurchaseInfo purchaseInfo;
    }
}
