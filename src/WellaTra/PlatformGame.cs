/*
 * Lazily creates and caches one Android game interface and one Android config interface, returned
 * by game() and config() on every later call.
 */
using UnityEngine;

namespace WellaTra 
{
	public class PlatformGame 
	{
		private static GameInterface _gameInterface;
		private static ConfigInterface _configInterface;

		public static GameInterface game()
		{
			if(_gameInterface == null)
			{
				    _gameInterface = new GameInterfaceImplAndroid();
			}
			
			return _gameInterface;
		}

		public static ConfigInterface config()
		{
			if(_configInterface == null)
			{
				_configInterface = new ConfigInterfaceImplAndroid();
			}
			return _configInterface;
		}


	}
}
