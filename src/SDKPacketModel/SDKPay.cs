using System;
using UnityEngine;

namespace SDKPacketModel
{
    /// <summary>
    /// A payment result record. ShallowCopy shares field values with the original, which is enough
    /// for these string and int fields.
    /// </summary>
    [Serializable]
    public class SDKPay
    {
        public int state_code;
        public string message;      //메세지
        public string uid;          //유저 UID
        public string order_id;     //주문ID
        public string price;        //가격
        public string payKind;      //결제 종류
        public string point;        //캐시
        public string gameID;		//신청한 샵 ID
        public string transationID;	//결제 ID
        public string receipt;      //서버인증영수증
        public string definitionID; //결제상품식별ID
        public SDKPay() { }
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }
    }
}
