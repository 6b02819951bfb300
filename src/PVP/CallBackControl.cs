/*
 * Keeps one combined delegate per CallbackName. Add appends to any existing chain, Set replaces
 * the chain, and Remove drops the whole entry or just one delegate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PVP
{
	public class CallBackControl
	{
		private Dictionary<CallbackName, Action<object>> _callbacks = new Dictionary<CallbackName, Action<object>>();

		public CallBackControl()
		{
		}

		public void Add(CallbackName name, Action<object> callback)
		{
			if (_callbacks.ContainsKey(name))
			{
				_callbacks[name] += callback;
			}
			else
			{
				_callbacks.Add(name, callback);
			}
		}

		public void Set(CallbackName name, Action<object> callback)
		{
			Remove(name);
			Add(name, callback);
		}

		public void Remove(CallbackName name)
		{
			_callbacks.Remove(name);
		}

		public void Remove(CallbackName name, Action<object> callbackType)
		{
			Action<object> callback;
			if (_callbacks.TryGetValue(name, out callback))
			{
				// Removing a delegate that is not in the chain leaves the chain unchanged. Once
				// the last delegate is removed the key is deleted.
				callback -= callbackType;
				if (callback == null)
					_callbacks.Remove(name);
				else
					_callbacks[name] = callback;
			}
		}

		public void Clear()
		{
			_callbacks.Clear();
		}

		public void OnCallback(CallbackName name, object data)
		{
			Action<object> callback;
			if (_callbacks.TryGetValue(name, out callback))
			{
				// Invokes every delegate in the chain, in the order they were added, with the same
				// data. A name with nothing registered is a no-op.
				callback(data);
			}
		}
	}
}
