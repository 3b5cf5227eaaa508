/*
 * Helpers that persist data in several forms: a DateTime as plain PlayerPrefs text, objects as
 * JSON kept in BF_PlayerPrefs's encrypted store, objects as BinaryFormatter files, and textures as
 * PNG files. The class has no fields and keeps no state, so each save and load pair only needs the
 * same key or path.
 */
using System;
using UnityEngine;
using System.IO;
using System.Text;

using Newtonsoft.Json;


public static class BF_Save
{
	public static void SaveDateTime (string key, DateTime time)
	{
		// Stored unencrypted under the raw key as the decimal text of DateTime.ToBinary, which
		// keeps the Kind along with the ticks.
		PlayerPrefs.SetString (key, time.ToBinary ().ToString ());
	}

	public static DateTime LoadDateTime (string key, DateTime defaultValue)
	{
		// A missing key gives "0" and so returns the default. Text that is not an integer makes
		// Convert.ToInt64 throw.
		long t = Convert.ToInt64 (PlayerPrefs.GetString (key, "0"));

		// A value whose ToBinary is 0, such as an unspecified-kind DateTime.MinValue, also reads
		// back as defaultValue.
		if (t == 0) {
			return defaultValue;
		}

		return DateTime.FromBinary (t);
	}

	//Save Data
	public static void SaveStringLocalData(string _key, object _obj, Action  _saveComplete = null)
	{
		// Serialized with Newtonsoft.Json and stored encrypted. The callback runs synchronously,
		// after SetString has written and flushed PlayerPrefs.
		string _jsonDataString = JsonConvert.SerializeObject(_obj);

		BF_PlayerPrefs.SetString(_key, _jsonDataString);

		if(_saveComplete != null)
			_saveComplete();
	}

	//Load Data
	public static string LoadStringLocalData(string _key, string _defaultValue = "_defaultValue")
	{
		// The sentinel default shows that the entry was missing and is turned into string.Empty. A
		// stored empty string, or stored text equal to the sentinel, also gives string.Empty.
		string _json = BF_PlayerPrefs.GetString(_key, _defaultValue);

        if (_json.Equals(_defaultValue))
			return string.Empty;
		return _json;
	}



	//Save Local Data
	public static void SaveBinaryLocalData<T>(string _filename, T _data) where T : class
	{
		// File.Create overwrites any existing file at the path.
		using (Stream stream = File.Create(_filename))
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			bf.Serialize(stream, _data);
			stream.Close();
		}
	}

	//Load Local Data
	public static T LoadBinaryLocalData<T>(string _filename) where T : class
	{
		// Returns null when the file is missing, when opening or deserializing throws, or when the
		// object is not a T.
		if (File.Exists(_filename))
		{
			try
			{
				using (Stream s = File.OpenRead(_filename))
				{
					System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
					return bf.Deserialize(s) as T;
				}
			}
			catch (Exception)
			{
				return null;
			}
		}
		else
		{
			return null;
		}
	}

	public static void SaveBinaryLocalData(string _path, object _data)
	{

        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

        using (FileStream stream = File.Create(_path))
        {
            formatter.Serialize(stream, _data);

            stream.Close();
        }
    }

    /// <summary>
    /// Unlike the generic overload, exceptions from opening or deserializing reach the caller. Only
    /// a missing file returns null.
    /// </summary>
    public static object LoadBinaryLocalData(string _path)
	{
		object _obj = new object();

		if (File.Exists(_path))
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter _bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			using (FileStream _file = File.Open(_path, FileMode.Open))
			{
				_obj = _bf.Deserialize(_file);
				_file.Close();
			}

            return _obj;
        }
        return null;
    }

	public static void SaveLocalImg(string _path, Texture2D _texture)
	{
        // PNG-encodes the texture and overwrites the file at _path.
        byte[] _png = _texture.EncodeToPNG();
		string _savePath = _path;

		File.WriteAllBytes(_savePath, _png);
	}

	//Save Cloud Data
	public static void SaveCloudData(object _obj, Action<bool> _didSaveComplete = null)
	{
		string _jsonData = JsonUtility.ToJson(_obj);
	}

	public static void LoadCloudData(Action<string> _didLoadedCloudData)
	{
	}
}
