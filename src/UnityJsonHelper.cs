/*
 * Lets JsonUtility, which cannot take a bare top-level array, read and write arrays by wrapping
 * them in an object with one Datas field, so the JSON takes the form {"Datas":[...]}.
 */
using UnityEngine;

public static class UnityJSonHelper
{
	[System.Serializable]
	private class Wrapper<T>
	{
		public T[] Datas;
	}

	public static T[] FromJson<T>(string json)
	{
		Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(json);
		return wrapper.Datas;
	}

	public static string ToJson<T>(T[] array)
	{
		Wrapper<T> wrapper = new Wrapper<T>();
		wrapper.Datas = array;
		return JsonUtility.ToJson(wrapper);
	}

	public static string ToJson<T>(T[] array, bool prettyPrint)
	{
		Wrapper<T> wrapper = new Wrapper<T>();
		wrapper.Datas = array;
		return JsonUtility.ToJson(wrapper, prettyPrint);
	}
}
