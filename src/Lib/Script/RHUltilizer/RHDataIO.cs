/*
 * Stores any serializable value in PlayerPrefs as a Base64 string of its BinaryFormatter bytes,
 * and reads it back by key.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace QuameZa.IO
{
	public class RHDataIO
	{
		public static void SaveData<T>( T data, string key)
		{
			BinaryFormatter bf = new BinaryFormatter();
			var stream = new MemoryStream();
			bf.Serialize(stream, data);
			PlayerPrefs.SetString(key, System.Convert.ToBase64String(stream.GetBuffer()));
		}

		public static T LoadData<T>(string key)
		{
			string data = PlayerPrefs.GetString(key);
			T  loadedData = default(T);
			// A missing or empty key, or a deserialization failure (which is only logged), yields
			// default(T), such as null for a class.
			if(!string.IsNullOrEmpty(data))
			{
				BinaryFormatter bf = new BinaryFormatter();
				MemoryStream stream = new MemoryStream( System.Convert.FromBase64String(data) );
				try
				{
				loadedData = (T)bf.Deserialize(stream);
				}
				catch (System.Exception e)
				{
				Debug.Log (e);
				}
			}
			return loadedData;
		}
	}
}
