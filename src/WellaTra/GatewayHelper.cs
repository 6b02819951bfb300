/*
 * Runs HTTP requests to the gateway as coroutines on a persistent hidden GameObject and turns each
 * reply into a JSON result string handed to ResultCallback. GoodsData and GetHost build a URL from
 * WindowsUtils.GetGateWayUrl and start Gateway. Gateway picks result codes by URL, sends the
 * request with gateway headers, and reports either success with the parsed JSON or failure with
 * the error text. The component lives on the same named object that ResultCallback uses, so both
 * survive scene loads together.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace WellaTra
{
	class GatewayHelper : MonoBehaviour
	{
		const string CB_OBJ = "wellatra_cb_obj";
		static object _lock = new object();
		private static GatewayHelper _instance;

		public static void InitGatewayHelper()
		{
			CYLog.Log ("init GatewayHelper start");
			// Under the lock, reuses the shared object if one already exists, else creates it and
			// marks it DontDestroyOnLoad.
			lock(_lock)
			{
				GameObject cb = GameObject.Find(CB_OBJ);
				if(null == cb)
				{
					cb = new GameObject(CB_OBJ);
					DontDestroyOnLoad(cb);
				}

				if(null == _instance)
				{
					_instance = cb.AddComponent<GatewayHelper>();
				}
				else
				{
					_instance = cb.GetComponent<GatewayHelper>();
				}

			}
			CYLog.Log ("init GatewayHelper complete");
		}

		public static GatewayHelper Instance
		{
			get
			{
				if(null == _instance)
				{
					InitGatewayHelper();
				}

				return _instance;
			}
		}

		public void GoodsData(){
			string data = string.Empty;
			StringBuilder url = new StringBuilder ();
			// No query string and empty data, so Gateway reports this request with codes 800 and
			// 801.
			url.Append (WindowsUtils.GetGateWayUrl()).Append ("/ixrinia/goods/goodslist.json");
			StartCoroutine(Gateway(url.ToString (),data));
		}

		public void GetHost()
		{
			// Channel "2001" is reported as ios, every other channel as android.
			string platform = ClientGameInfo.channelId == "2001" ? "ios" : "android";
			
			StringBuilder paramStr = new StringBuilder ();
			paramStr.Append ("app_version=").Append (ClientGameInfo.version)
				.Append ("&")
				.Append ("time=").Append (DateTime.Now.ToString ("yyyyMMddHHmmss"))
				.Append ("&")
				.Append ("os=").Append (platform);

			StringBuilder url = new StringBuilder ();
			url.Append (WindowsUtils.GetGateWayUrl ())
				.Append ("/ixrinia/serverlist/query.json")
				.Append ("?")
				.Append (paramStr);
			// The query text goes both into the URL and, as data, into SetGatewayHeader.
			StartCoroutine(Gateway(url.ToString(),paramStr.ToString()));
		}

		private IEnumerator Gateway(string url,string data)
		{
			Dictionary<string,int> callback = new Dictionary<string, int>();
			// Server-list requests report 1101/1102; any other URL reports 800/801.
			if(url.Contains("/ixrinia/serverlist/query.json")){
				callback.Add("success",1101);
				callback.Add("error",1102);
				
			}else{
				callback.Add("success",800);
				callback.Add("error",801);
			}

			Dictionary<string, string> header = WindowsUtils.SetGatewayHeader (data);
			// Dictionary.Add throws if SetGatewayHeader already returned a Content-Type entry.
			header.Add ("Content-Type", "application/x-www-form-urlencoded");

            //For .NET3.5
            WWW www = new WWW (url, null, header);
			// A null body makes this a GET; the coroutine resumes once the response or error
			// arrives.
			yield return www;

			CYLog.DebugLog("Gateway response:"+www.text);
			if(www.error == null){
				try{
					JsonData rootObject = JsonMapper.ToObject(www.text);
					ResultCallback.Instance.onCommonResult(WindowsUtils.GetCallbackResultString (callback["success"], rootObject,"获取成功"));
				}catch(Exception e){
					ResultCallback.Instance.onCommonResult(WindowsUtils.GetCallbackResultString (callback["error"], www.error,"获取失败-1"));
					CYLog.LogError("gateway error:"+e);	
				}
			}else{
				ResultCallback.Instance.onCommonResult(WindowsUtils.GetCallbackResultString (callback["error"], www.error,"获取失败-2"));
				CYLog.LogError("gateway error:"+www.error);
				CYLog.LogError("gateway error info:"+www.text);
			}
		}

		private IEnumerator TestUpload(){
			byte[] buffur;
			using(FileStream fs = new FileStream("G:/MBI001_1394628137031_20170904145031_v1.0.zip",FileMode.Open,FileAccess.Read)){
				buffur = new byte[fs.Length];
				fs.Read(buffur,0,(int)fs.Length);
			}
			CYLog.DebugLog (buffur.Length);

			Dictionary<string, string> header = new Dictionary<string, string> ();
			header.Add ("Content-Type", "multipart/form-data");

			WWWForm form = new WWWForm ();
			form.AddField ("project", "MBI001");
			form.AddBinaryData("file",buffur,"MBI001_1394628137031_20170904145031_v1.0.zip","application/zip");

			WWW www = new WWW (ServerHostConfig.Url("http://upload.example:81/AppServer/UploadFileServlet"), form);
			yield return www;
			CYLog.DebugLog("length:" + form.data.Length);
			CYLog.DebugLog("response:"+www.text);
		}
	}
}
