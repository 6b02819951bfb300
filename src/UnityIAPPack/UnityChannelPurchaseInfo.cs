/*
 * Serializable holder for product code, game order ID and query token.
 */
using System;

namespace UnityIAPPack
{
    [Serializable]
    public class UnityChannelPurchaseInfo
    {
        public string productCode;
        public string gameOrderId;
        public string orderQueryToken;
    }
}
