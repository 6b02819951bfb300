/*
 * Groups the integer payment-outcome status codes as compile-time constants.
 */
using UnityEngine;
using UnityEngine.Purchasing;


namespace UnityIAPPack
{
    public class PayStateCode {
		public const int PAY_SUCCESS = 100;  
        public const int PAY_FAILED = 0;     
        public const int PAY_READY = 1;      
        public const int PAY_CANCEL = 101;
    }
}
