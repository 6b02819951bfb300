/*
 * Serializable data holders for SDK login data, host or server details and goods entries. Public
 * fields with [System.Serializable] let Unity's serializer read and write them. Each class offers
 * ShallowCopy.
 */
using UnityEngine;

namespace SDKPacketModel
{
    [System.Serializable]
    public class SDKLogin 
    {
        public string validateInfo;
		public string channel_id;
		public string opcode;
        public string data;
		public string extension;
		public bool realNameAuthType;
		public string G_GameId;
		public string G_AcceptToken;

        
		/// <summary>
		/// MemberwiseClone copies every field. Here the fields are only strings, ints and bools, so
		/// the copy shares no mutable state and changing it leaves the original unchanged. The
		/// result must be cast back to the class.
		/// </summary>
		public System.Object ShallowCopy()
		{
			return this.MemberwiseClone();
		}
	}

    [System.Serializable]
    public class SDKHostInfo
    {
        public string host;
        public string port;
        /// <summary>
        /// An integer code kept beside the text in desp.
        /// </summary>
        public int status;
        public string desp;
        public string resource_url;
       
		public System.Object ShallowCopy()
		{
			return this.MemberwiseClone();
		}
    }
    
    [System.Serializable]
    public class SDKGoodsData
    {
        public string goods_describe;
        public string goods_icon;
        public string goods_id;
        public string goods_name;
        public string goods_number;
        /// <summary>
        /// An int, while goods_number is kept as a string.
        /// </summary>
        public int goods_price;
        public string goods_register_id;
        public int type;


		public System.Object ShallowCopy()
		{
			return this.MemberwiseClone();
		}
	}
}
