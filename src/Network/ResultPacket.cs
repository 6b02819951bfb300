/*
 * Parses a server reply string as JSON, optionally passes it through EncryptionNet.DeCryption, and
 * keeps the formatted JSON, its "Error" value and the raw input. The constructor swallows any
 * parse or lookup failure, so any field not yet set stays null.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using System;

namespace Network
{
    public class ResultPacket
    {
        public string _errorCode;
        public string _data;
        public string _dt;          //이거 어디에 쓰이는 값인지 모르겠음. 혹시 몰라서 놔둠.
        public string _origion;

        public ResultPacket(string data, bool useCryption)
        {
            try
            {
                JObject json = JObject.Parse(data);

                if (useCryption == true)
                {
                    EnCryptionData(json);
                }

                SetData(json, data);
            }
            catch (Exception)
            {
            }
        }

        void SetData(JObject data, string receiveData)
        {
            _data = data.ToString();
            // If the JSON has no "Error" key, the indexer yields null and this line throws. At
            // that point _data is already set, but _errorCode and _origion stay null.
            _errorCode = data["Error"].ToString();
            _origion = receiveData;
        }

        void EnCryptionData(JObject data)
        {            
            data = EncryptionNet.DeCryption(data);
        }
    }
}
