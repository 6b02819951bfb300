/*
 * Forwards SDK and gateway results to the callback registered through initSDK, and samples frames
 * per second on each Update.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Threading;

namespace WellaTra 
{
	public class ResultCallback : MonoBehaviour 
	{
		static readonly string CB_OBJ = "wellatra_cb_obj";
		static object _lock = new object();
		private static ResultCallback _instance;

		public static void InitCallback()
		{
			// Attaches to the shared object if present, adding the component only when it is
			// missing there.
			lock(_lock)
			{
				if(null == _instance)
				{
					GameObject cb = GameObject.Find(CB_OBJ);
					if(null == cb)
					{
						cb = new GameObject(CB_OBJ);
						DontDestroyOnLoad(cb);
						_instance = cb.AddComponent<ResultCallback>();
					}
					else
					{
						_instance = cb.GetComponent<ResultCallback>();
						if(null == _instance)
						{
							_instance = cb.AddComponent<ResultCallback>();
						}
					}
				}
			}
		}

		public static ResultCallback Instance
		{
			get
			{
				if(null == _instance)
				{
					InitCallback();
				}

				return _instance;
			}
		}

		public void onCommonResult(string jsonParam)
		{
			Debug.Log(jsonParam);
			if(PlatformGame.game().callback != null)
			{
				PlatformGame.game().callback(jsonParam);
			}
			else
			{
				// Results that arrive before initSDK has stored a callback throw instead of being
				// dropped.
				throw new Exception("error code");
			}
		}

		// Use this for initialization
		void Start () {
			StartCoroutine (Timer ());
		}

		private IEnumerator Timer()
		{
			while (true) {
				yield return new WaitForSeconds (1);
			}
		}
		// Update is called once per frame
		void Update () {
			UpdateTick ();
		}


		const float mRefreshTime = 1000;
		private long mFrameCount = 0;
		public static long mLastFps = 0;
		private long mLastFrameTime = 0;

		private void UpdateTick()
		{
			++mFrameCount;
			long currentTime = TickToMilliSec (DateTime.Now.Ticks);
			// On the first frame the window starts now, and that frame is still counted.
			if (mLastFrameTime == 0) {
				mLastFrameTime = TickToMilliSec (DateTime.Now.Ticks);
			}
			if (currentTime - mLastFrameTime >= mRefreshTime) {
				float Millisec = (currentTime - mLastFrameTime) / 1000f;
				// Once at least 1000 ms have passed, frames are divided by elapsed seconds: 75
				// frames in 1250 ms gives 75 / 1.25 = 60, then the count and window restart.
				long fps = (long)(mFrameCount * 1 / Millisec);		
				mLastFps = fps;
				mFrameCount = 0;
				mLastFrameTime = currentTime;
			}

		}
		public static long TickToMilliSec(long tick)
		{
			// DateTime ticks are 100 ns each, so 25,000,000 ticks become 2500 ms.
			return tick/ 10000;
		}
	}
}
