/*
 * Wraps Unity PlayerPrefs so that each value is stored under an MD5-hashed key name, as
 * AES-encrypted text carrying its own hash for checking. The static constructor derives a key-name
 * salt, an AES key and an IV once with PBKDF2. SetSecurityValue and GetSecurityValue are the
 * single write and read path that all typed setters and getters go through. Scalars are written as
 * strings, colours, vectors, rects and quaternions are split into one entry per component with a
 * suffix, and arrays store a length entry plus one entry per element. A read that finds nothing,
 * fails to decrypt, fails the hash check or fails to parse gives the caller's default.
 */
using System;
using UnityEngine;
using System.Text;
using System.Security.Cryptography;

public class BF_PlayerPrefs
{
	/// <summary>
	/// Base64 text of 16 PBKDF2 bytes derived from the first constructor string. It is appended to
	/// every logical key before hashing, so stored key names depend on it as well as on mUserID.
	/// </summary>
	static string mSaltForKey;
	/// <summary>
	/// 32-byte AES key (mKeySize / 8), taken from the PBKDF2 generator built on the second
	/// constructor string.
	/// </summary>
	static byte[] mKeys;
	/// <summary>
	/// 16-byte IV (mBlockSize / 8), taken from the same PBKDF2 stream right after mKeys, so Encrypt
	/// and Decrypt use this one IV for every value.
	/// </summary>
	static byte[] mIv;
	/// <summary>
	/// Sizes are in bits: 256 bits gives a 32-byte key and a 128-bit block gives 16 bytes. The
	/// constructor divides by 8 to get byte counts, and the same values configure the cipher in
	/// Encrypt and Decrypt.
	/// </summary>
	static int mKeySize = 256;

	static int mBlockSize = 128;
	/// <summary>
	/// Length of the hex string that MakeHash returns: 16 MD5 bytes at two hex characters each is
	/// 32. GetSecurityValue splits stored text at this offset, so it must match MakeHash's output.
	/// </summary>
	static int mHashLen = 32;
	/// <summary>
	/// Prefix of every hashed key name. Values written under one user ID cannot be found under
	/// another, so set it before reading or writing.
	/// </summary>
	public static string mUserID = string.Empty;
	public static string mUserName = string.Empty;

	/// <summary>
	/// Runs once before first use. Successive GetBytes calls on one Rfc2898DeriveBytes continue its
	/// output stream, so mKeys gets the first 32 bytes and mIv the next 16. Swapping those two
	/// calls, or changing either input string, the salt or the iteration count, changes the derived
	/// values, and earlier entries could then no longer be found or decrypted.
	/// </summary>
	static BF_PlayerPrefs()
	{
		string key =  "KEY_PLACEHOLDER";			//key for security
		string iv =  "IV_PLACEHOLDER";				//iv key
		byte[] salt = new byte[] {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00};	//default salt
		var _keygen = new Rfc2898DeriveBytes(key, salt, 1000);									//PBKDF2 key generator	
		// 16 bytes (128 / 8) encode to a 24-character Base64 string.
		mSaltForKey = Convert.ToBase64String(_keygen.GetBytes(mBlockSize / 8));

		var _keygen2 = new Rfc2898DeriveBytes(iv, salt, 1000);									//PBKDF2 key generator	
		mKeys = _keygen2.GetBytes(mKeySize / 8);
		mIv = _keygen2.GetBytes(mBlockSize / 8);
	}

	//Hash (MD5)
	public static string MakeHash(string _original)
	{
		// Hashes the UTF-8 bytes with MD5 and writes them as lowercase hex, always 32 characters.
		// Both the key names and the value check depend on that exact format.
		using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
		{
			byte[] inputBytes = UTF8Encoding.UTF8.GetBytes(_original);
			byte[] hash = md5.ComputeHash(inputBytes);

			// retrun string
			string hashValue = string.Empty;
			for (int i = 0; i < hash.Length; i++)
			{
				// "x2" pads each byte to two digits, for example 0x0a becomes "0a". This keeps the
				// length fixed, and the split in GetSecurityValue relies on that.
				hashValue += hash[i].ToString("x2");
			}
			return hashValue;

		}
	}

	//AES 256bit encrypted 
	public static byte[] Encrypt(byte[] _bytesToBeEncrypted)
	{
		// AES in CBC mode with PKCS7 padding and the fixed key and IV. The output is the input
		// rounded up to the next multiple of 16, and an exact multiple gains a whole extra block:
		// 33 bytes become 48, and 32 also become 48.
		using (RijndaelManaged rijndaelManaged = new RijndaelManaged())
		{
			rijndaelManaged.KeySize = mKeySize;
			rijndaelManaged.BlockSize = mBlockSize;
			rijndaelManaged.Key = mKeys;
			rijndaelManaged.IV = mIv;
			rijndaelManaged.Mode = CipherMode.CBC;
			rijndaelManaged.Padding = PaddingMode.PKCS7;

			using (ICryptoTransform encryptor = rijndaelManaged.CreateEncryptor())
				return encryptor.TransformFinalBlock(_bytesToBeEncrypted, 0,
					_bytesToBeEncrypted.Length);
		}
	}

	//AES 256bit decrypted
	public static byte[] Decrypt(byte[] _bytesToBeDecrypted)
	{
		// Must use the same settings as Encrypt. TransformFinalBlock throws a
		// CryptographicException on a wrong input length or padding, and GetSecurityValue catches
		// it.
		using (RijndaelManaged rijndaelManaged = new RijndaelManaged())
		{
			rijndaelManaged.KeySize = mKeySize;
			rijndaelManaged.BlockSize = mBlockSize;
			rijndaelManaged.Key = mKeys;
			rijndaelManaged.IV = mIv;
			rijndaelManaged.Mode = CipherMode.CBC;
			rijndaelManaged.Padding = PaddingMode.PKCS7;

			using (ICryptoTransform decryptor = rijndaelManaged.CreateDecryptor())
				return decryptor.TransformFinalBlock(_bytesToBeDecrypted, 0,
					_bytesToBeDecrypted.Length);
		}
	}

	//Encrypt
	public static string Encrypt(string _input)
	{
		// UTF-8 bytes are encrypted and then Base64-encoded, so the ciphertext can be kept as a
		// PlayerPrefs string.
		byte[] inputBytes = UTF8Encoding.UTF8.GetBytes(_input);
		byte[] encryptedBytes = Encrypt(inputBytes);
		return Convert.ToBase64String(encryptedBytes);
	}

	//Decrypt
	public static string Decrypt(string _input)
	{
		// FromBase64String throws a FormatException on text that is not Base64.
		byte[] encryptedBytes = Convert.FromBase64String(_input);
		byte[] decryptedBytes = Decrypt(encryptedBytes);
		return UTF8Encoding.UTF8.GetString(decryptedBytes);
	}

	//Value Save
	static void SetSecurityValue(string _key, string _value)
	{
		// The stored key name is a 32-character hash of user ID, logical key and salt, so
		// PlayerPrefs holds no readable key names.
		string key = MakeHash(mUserID + _key + mSaltForKey);
		// The value's own 32-character hash is appended before encryption. For example "5" becomes
		// a 33-character string, which is 33 UTF-8 bytes, 48 encrypted bytes and 64 Base64
		// characters. A null value makes MakeHash throw an ArgumentNullException.
		string value = Encrypt(_value + MakeHash(_value));
		PlayerPrefs.SetString(key, value);
		// Flushes to disk on every write, so an array of n elements triggers n + 1 saves and a
		// colour triggers four.
		Save();
	}
	//Value Load
	static string GetSecurityValue(string _key)
	{
		// Must build the key name exactly as SetSecurityValue does, or the entry will not be
		// found.
		string key = MakeHash(mUserID + _key + mSaltForKey);
		// A missing key gives an empty string here.
		string value = PlayerPrefs.GetString(key);
		if (string.IsNullOrEmpty(value))
			return string.Empty;

		// A stored value that is not Base64 or not our ciphertext reads as missing.
		try
		{
			value = Decrypt(value);
		}
		catch (Exception)
		{
			return string.Empty;
		}

		// Text shorter than the 32-character hash cannot hold a value plus its hash.
		if (mHashLen > value.Length)
			return string.Empty;

		// The last 32 characters are the stored hash. A saved empty string decrypts to just its
		// hash, passes the check and comes back empty, and every typed getter then treats it as
		// missing.
		string original = value.Substring(0, value.Length - mHashLen);
		string hashValue = value.Substring(value.Length - mHashLen);
		// A mismatch means the decrypted text is not a value followed by its own hash, so it reads
		// as missing.
		if(MakeHash(original) != hashValue)
			return string.Empty;
		
		return original;
	}

	public static void DeleteKey(string _key)
	{
		// Removes only the one entry for _key. Composite values live under suffixed keys such as
		// _key + "-r", and arrays and quaternions live under prefixed keys, so DeleteKey(_key)
		// leaves those entries in place.
		PlayerPrefs.DeleteKey(MakeHash(mUserID + _key + mSaltForKey));
	}

	public static void DeleteAll()
	{
		// Clears every PlayerPrefs entry, including those written straight to PlayerPrefs by other
		// code such as BF_Save.SaveDateTime.
		PlayerPrefs.DeleteAll();
	}

	public static void Save()
	{
		PlayerPrefs.Save();
	}

	public static void SetInt(string _key, int _value)
	{
		SetSecurityValue(_key, _value.ToString());
	}

	public static int GetInt(string _key)
	{
		return GetInt(_key, default(int));
	}

	/// <summary>
	/// Returns _defaultValue when the entry is missing, unreadable or not an integer. int.TryParse
	/// sets _parse to 0 on failure, so the failure branch returns _defaultValue rather than _parse.
	/// </summary>
	public static int GetInt(string _key, int _defaultValue)
	{
		var _value = GetSecurityValue(_key);
		if (string.IsNullOrEmpty(_value))
			return _defaultValue;

		int _parse = _defaultValue;
		if (int.TryParse(_value, out _parse) == false)
			return _defaultValue;
		

		return _parse;
	}

	/// <summary>
	/// Stores the length under the "L:" key and each element under the base key with its index
	/// appended. For example, key "hp" with {7, 9} writes length 2, then 7 at
	/// "PlayerPrefsArray:Int:hp0" and 9 at "PlayerPrefsArray:Int:hp1". A null array throws before
	/// anything is written.
	/// </summary>
	public static void SetIntArray(string _key, int[] _value)
	{
		BF_PlayerPrefs.SetInt("PlayerPrefsArray:Int:L:" + _key, _value.Length);

		for (int i = 0; i < _value.Length; ++i)
		{
			BF_PlayerPrefs.SetInt("PlayerPrefsArray:Int:" + _key + i.ToString(), _value[i]);
		}
	}

	public static int[] GetIntArray(string _key)
	{
		// A missing length reads as 0 and gives an empty array. A missing element within the
		// stored length reads as 0.
		int[] tempArray = new int[BF_PlayerPrefs.GetInt("PlayerPrefsArray:Int:L:" + _key)];

		for (int i = 0; i < BF_PlayerPrefs.GetInt("PlayerPrefsArray:Int:L:" + _key); ++i)
		{
			tempArray.SetValue(BF_PlayerPrefs.GetInt("PlayerPrefsArray:Int:" + _key + i.ToString()), i);
		}

		return tempArray;
	}

	public static void SetFloat(string _key, float _value)
	{
		SetSecurityValue(_key, _value.ToString());
	}

	public static float GetFloat(string _key)
	{
		return GetFloat(_key, default(float));
	}

	/// <summary>
	/// Same fallback rules as GetInt. Values are written with float.ToString and read back with
	/// float.TryParse.
	/// </summary>
	public static float GetFloat(string _key, float _defaultValue)
	{
		var _value = GetSecurityValue(_key);
		if (string.IsNullOrEmpty(_value))
			return _defaultValue;

		float _parse = _defaultValue;
		if (float.TryParse(_value, out _parse) == false)
			return _defaultValue;

		return _parse;
	}

	/// <summary>
	/// Same layout as SetIntArray with "Float" in the key. The length itself is stored through
	/// SetInt.
	/// </summary>
	public static void SetFloatArray(string _key, float[] _value)
	{
		BF_PlayerPrefs.SetInt("PlayerPrefsArray:Float:L:" + _key, _value.Length);

		for (int i = 0; i < _value.Length; ++i)
		{
			BF_PlayerPrefs.SetFloat("PlayerPrefsArray:Float:" + _key + i.ToString(), _value[i]);
		}
	}

	public static float[] GetFloatArray(string _key)
	{
		float[] tempArray = new float[BF_PlayerPrefs.GetInt("PlayerPrefsArray:Float:L:" + _key)];

		for (int i = 0; i < BF_PlayerPrefs.GetInt("PlayerPrefsArray:Float:L:" + _key); ++i)
		{
			tempArray.SetValue(BF_PlayerPrefs.GetFloat("PlayerPrefsArray:Float:" + _key + i.ToString()), i);
		}

		return tempArray;
	}

	public static void SetString(string _key, string _value)
	{
		SetSecurityValue(_key, _value);
	}

	public static string GetString(string _key)
	{
		return GetString(_key, string.Empty);
	}

	/// <summary>
	/// A stored empty string cannot be told apart from a missing one, and both return
	/// _defaultValue.
	/// </summary>
	public static string GetString(string _key, string _defaultValue)
	{
		var _value = GetSecurityValue(_key);
		if (string.IsNullOrEmpty(_value))
			return _defaultValue;
		
		return _value;
	}

	/// <summary>
	/// A null element makes MakeHash throw after the length and the earlier elements have already
	/// been saved.
	/// </summary>
	public static void SetStringArray(string _key, string[] _value)
	{
		BF_PlayerPrefs.SetInt("PlayerPrefsArray:String:L:" + _key, _value.Length);

		for (int i = 0; i < _value.Length; ++i)
		{
			BF_PlayerPrefs.SetString("PlayerPrefsArray:String:" + _key + i.ToString(), _value[i]);
		}
	}

	public static string[] GetStringArray(string _key)
	{
		// Missing elements, and elements saved as empty, come back as string.Empty rather than
		// null.
		string[] tempArray = new string[BF_PlayerPrefs.GetInt("PlayerPrefsArray:String:L:" + _key)];

		for (int i = 0; i < BF_PlayerPrefs.GetInt("PlayerPrefsArray:String:L:" + _key); ++i)
		{
			tempArray.SetValue(BF_PlayerPrefs.GetString("PlayerPrefsArray:String:" + _key + i.ToString()), i);
		}

		return tempArray;
	}

	public static void SetBool(string _key, bool _value)
	{
		// bool.ToString gives "True" or "False", which bool.TryParse reads back without regard to
		// case.
		SetSecurityValue(_key, _value.ToString());
	}

	public static bool GetBool(string _key)
	{
		return GetBool(_key, default(bool));
	}

	public static bool GetBool(string _key, bool _defaultValue)
	{
		var _value = GetSecurityValue(_key);
		if (string.IsNullOrEmpty(_value))
			return _defaultValue;

		bool _parse = _defaultValue;
		if (bool.TryParse(_value, out _parse) == false)
			return _defaultValue;
		return _parse;
	}

	public static void SetBoolArray(string _key, bool[] _value)
	{
		BF_PlayerPrefs.SetInt("PlayerPrefsArray:Bool:L:" + _key, _value.Length);

		for (int i = 0; i < _value.Length; ++i)
		{
			BF_PlayerPrefs.SetBool("PlayerPrefsArray:Bool:" + _key + i.ToString(), _value[i]);
		}
	}

	public static bool[] GetBoolArray(string _key)
	{
		bool[] tempArray = new bool[BF_PlayerPrefs.GetInt("PlayerPrefsArray:Bool:L:" + _key)];

		for (int i = 0; i < BF_PlayerPrefs.GetInt("PlayerPrefsArray:Bool:L:" + _key); ++i)
		{
			tempArray.SetValue(BF_PlayerPrefs.GetBool("PlayerPrefsArray:Bool:" + _key + i.ToString()), i);
		}

		return tempArray;
	}
	/// <summary>
	/// Writes four separately encrypted entries, one per channel, under the suffixes -r, -g, -b and
	/// -a.
	/// </summary>
	public static void SetColour(string _key, Color _value)
	{
		SetSecurityValue(_key + "-r", _value.r.ToString());
		SetSecurityValue(_key + "-g", _value.g.ToString());
		SetSecurityValue(_key + "-b", _value.b.ToString());
		SetSecurityValue(_key + "-a", _value.a.ToString());
	}

	public static Color GetColour(string _key)
	{
		// Color.clear is (0, 0, 0, 0).
		return BF_PlayerPrefs.GetColour(_key, Color.clear);
	}

	/// <summary>
	/// Each channel falls back on its own. If only "-a" is missing, the result mixes the stored r,
	/// g and b with _defaultValue.a.
	/// </summary>
	public static Color GetColour(string _key, Color _defaultValue)
	{
		Color tempColour;

		tempColour.r = BF_PlayerPrefs.GetFloat(_key + "-r", _defaultValue.r);
		tempColour.g = BF_PlayerPrefs.GetFloat(_key + "-g", _defaultValue.g);
		tempColour.b = BF_PlayerPrefs.GetFloat(_key + "-b", _defaultValue.b);
		tempColour.a = BF_PlayerPrefs.GetFloat(_key + "-a", _defaultValue.a);

		return tempColour;
	}

	public static void SetColourArray(string _key, Color[] _value)
	{
		BF_PlayerPrefs.SetInt("PlayerPrefsArray:Colour:L:" + _key, _value.Length);

		for (int i = 0; i < _value.Length; ++i)
		{
			BF_PlayerPrefs.SetColour("PlayerPrefsArray:Colour:" + _key + i.ToString(), _value[i]);
		}
	}

	public static Color[] GetColourArray(string _key)
	{
		// Elements with no stored channels come back as Color.clear.
		Color[] tempArray = new Color[BF_PlayerPrefs.GetInt("PlayerPrefsArray:Colour:L:" + _key)];

		for (int i = 0; i < BF_PlayerPrefs.GetInt("PlayerPrefsArray:Colour:L:" + _key); ++i)
		{
			tempArray.SetValue(BF_PlayerPrefs.GetColour("PlayerPrefsArray:Colour:" + _key + i.ToString()), i);
		}

		return tempArray;
	}

	/// <summary>
	/// Uses the same suffixed key names as SetColour but stores integer text from 0 to 255. Reading
	/// a Color32 entry with GetColour gives 255f rather than 1f, and reading a Color entry such as
	/// "0.5" with GetColour32 falls back to the default.
	/// </summary>
	public static void SetColour32(string _key, Color32 _value)
	{
		BF_PlayerPrefs.SetSecurityValue(_key + "-r", _value.r.ToString());
		BF_PlayerPrefs.SetSecurityValue(_key + "-g", _value.g.ToString());
		BF_PlayerPrefs.SetSecurityValue(_key + "-b", _value.b.ToString());
		BF_PlayerPrefs.SetSecurityValue(_key + "-a", _value.a.ToString());
	}

	public static Color32 GetColour32(string _key)
	{
		return BF_PlayerPrefs.GetColour32(_key, new Color32(0, 0, 0, 0));
	}

	public static Color32 GetColour32(string _key, Color32 _defaultValue)
	{
		Color32 tempColour32;

		// Integer text outside 0 to 255, written through SetInt under the same key, wraps in the
		// cast: 300 becomes 44.
		tempColour32.r = (byte)BF_PlayerPrefs.GetInt(_key + "-r", _defaultValue.r);
		tempColour32.g = (byte)BF_PlayerPrefs.GetInt(_key + "-g", _defaultValue.g);
		tempColour32.b = (byte)BF_PlayerPrefs.GetInt(_key + "-b", _defaultValue.b);
		tempColour32.a = (byte)BF_PlayerPrefs.GetInt(_key + "-a", _defaultValue.a);

		return tempColour32;
	}

	public static void SetColour32Array(string _key, Color32[] _value)
	{
		BF_PlayerPrefs.SetInt("PlayerPrefsArray:Colour32:L:" + _key, _value.Length);

		for (int i = 0; i < _value.Length; ++i)
		{
			BF_PlayerPrefs.SetColour32("PlayerPrefsArray:Colour32:" + _key + i.ToString(), _value[i]);
		}
	}

	public static Color32[] GetColour32Array(string _key)
	{
		Color32[] tempArray = new Color32[BF_PlayerPrefs.GetInt("PlayerPrefsArray:Colour32:L:" + _key)];

		for (int i = 0; i < BF_PlayerPrefs.GetInt("PlayerPrefsArray:Colour32:L:" + _key); ++i)
		{
			tempArray.SetValue(BF_PlayerPrefs.GetColour32("PlayerPrefsArray:Colour32:" + _key + i.ToString()), i);
		}

		return tempArray;
	}

	/// <summary>
	/// One entry per component, under -x and -y.
	/// </summary>
	public static void SetVector2(string _key, Vector2 _value)
	{
		BF_PlayerPrefs.SetSecurityValue(_key + "-x", _value.x.ToString());
		BF_PlayerPrefs.SetSecurityValue(_key + "-y", _value.y.ToString());
	}

	public static Vector2 GetVector2(string _key)
	{
		return BF_PlayerPrefs.GetVector2(_key, Vector2.zero);
	}

	/// <summary>
	/// Each component falls back on its own, as in GetColour.
	/// </summary>
	public static Vector2 GetVector2(string _key, Vector2 _defaultValue)
	{
		Vector2 tempVector2;

		tempVector2.x = BF_PlayerPrefs.GetFloat(_key + "-x", _defaultValue.x);
		tempVector2.y = BF_PlayerPrefs.GetFloat(_key + "-y", _defaultValue.y);

		return tempVector2;
	}

	public static void SetVector2Array(string _key, Vector2[] _value)
	{
		BF_PlayerPrefs.SetInt("PlayerPrefsArray:Vector2:L:" + _key, _value.Length);

		for (int i = 0; i < _value.Length; ++i)
		{
			BF_PlayerPrefs.SetVector2("PlayerPrefsArray:Vector2:" + _key + i.ToString(), _value[i]);
		}
	}

	public static Vector2[] GetVector2Array(string _key)
	{
		Vector2[] tempArray = new Vector2[BF_PlayerPrefs.GetInt("PlayerPrefsArray:Vector2:L:" + _key)];

		for (int i = 0; i < BF_PlayerPrefs.GetInt("PlayerPrefsArray:Vector2:L:" + _key); ++i)
		{
			tempArray.SetValue(BF_PlayerPrefs.GetVector2("PlayerPrefsArray:Vector2:" + _key + i.ToString()), i);
		}

		return tempArray;
	}

	public static void SetVector3(string _key, Vector3 _value)
	{
		BF_PlayerPrefs.SetSecurityValue(_key + "-x", _value.x.ToString());
		BF_PlayerPrefs.SetSecurityValue(_key + "-y", _value.y.ToString());
		BF_PlayerPrefs.SetSecurityValue(_key + "-z", _value.z.ToString());
	}

	public static Vector3 GetVector3(string _key)
	{
		return BF_PlayerPrefs.GetVector3(_key, Vector3.zero);
	}

	public static Vector3 GetVector3(string _key, Vector3 _defaultValue)
	{
		Vector3 tempVector3;

		tempVector3.x = BF_PlayerPrefs.GetFloat(_key + "-x", _defaultValue.x);
		tempVector3.y = BF_PlayerPrefs.GetFloat(_key + "-y", _defaultValue.y);
		tempVector3.z = BF_PlayerPrefs.GetFloat(_key + "-z", _defaultValue.z);

		return tempVector3;
	}

	public static void SetVector3Array(string _key, Vector3[] _value)
	{
		BF_PlayerPrefs.SetInt("PlayerPrefsArray:Vector3:L:" + _key, _value.Length);

		for (int i = 0; i < _value.Length; ++i)
		{
			BF_PlayerPrefs.SetVector3("PlayerPrefsArray:Vector3:" + _key + i.ToString(), _value[i]);
		}
	}

	public static Vector3[] GetVector3Array(string _key)
	{
		Vector3[] tempArray = new Vector3[BF_PlayerPrefs.GetInt("PlayerPrefsArray:Vector3:L:" + _key)];

		for (int i = 0; i < BF_PlayerPrefs.GetInt("PlayerPrefsArray:Vector3:L:" + _key); ++i)
		{
			tempArray.SetValue(BF_PlayerPrefs.GetVector3("PlayerPrefsArray:Vector3:" + _key + i.ToString()), i);
		}

		return tempArray;
	}

	/// <summary>
	/// Suffixes are -x, -y, -z and -w, and SetRect reuses this layout.
	/// </summary>
	public static void SetVector4(string _key, Vector4 _value)
	{
		BF_PlayerPrefs.SetSecurityValue(_key + "-x", _value.x.ToString());
		BF_PlayerPrefs.SetSecurityValue(_key + "-y", _value.y.ToString());
		BF_PlayerPrefs.SetSecurityValue(_key + "-z", _value.z.ToString());
		BF_PlayerPrefs.SetSecurityValue(_key + "-w", _value.w.ToString());
	}

	public static Vector4 GetVector4(string _key)
	{
		return BF_PlayerPrefs.GetVector4(_key, Vector4.zero);
	}

	public static Vector4 GetVector4(string _key, Vector4 _defaultValue)
	{
		Vector4 tempVector4;

		tempVector4.x = BF_PlayerPrefs.GetFloat(_key + "-x", _defaultValue.x);
		tempVector4.y = BF_PlayerPrefs.GetFloat(_key + "-y", _defaultValue.y);
		tempVector4.z = BF_PlayerPrefs.GetFloat(_key + "-z", _defaultValue.z);
		tempVector4.w = BF_PlayerPrefs.GetFloat(_key + "-w", _defaultValue.w);

		return tempVector4;
	}

	public static void SetVector4Array(string _key, Vector4[] _value)
	{
		BF_PlayerPrefs.SetInt("PlayerPrefsArray:Vector4:L:" + _key, _value.Length);

		for (int i = 0; i < _value.Length; ++i)
		{
			BF_PlayerPrefs.SetVector4("PlayerPrefsArray:Vector4:" + _key + i.ToString(), _value[i]);
		}
	}

	public static Vector4[] GetVector4Array(string _key)
	{
		Vector4[] tempArray = new Vector4[BF_PlayerPrefs.GetInt("PlayerPrefsArray:Vector4:L:" + _key)];

		for (int i = 0; i < BF_PlayerPrefs.GetInt("PlayerPrefsArray:Vector4:L:" + _key); ++i)
		{
			tempArray.SetValue(BF_PlayerPrefs.GetVector4("PlayerPrefsArray:Vector4:" + _key + i.ToString()), i);
		}

		return tempArray;
	}

	/// <summary>
	/// Stores Euler angles in degrees from 0 to 360, not the four quaternion components, under
	/// "Quaternion:" + key plus the Vector3 suffixes, for example "Quaternion:rot-x". GetQuaternion
	/// rebuilds the rotation with Quaternion.Euler, so the rotation survives but its components may
	/// differ in sign or precision.
	/// </summary>
	public static void SetQuaternion(string _key, Quaternion _value)
	{
		BF_PlayerPrefs.SetVector3("Quaternion:" + _key, _value.eulerAngles);
	}

	public static Quaternion GetQuaternion(string _key)
	{
		// Missing angles fall back to the identity rotation's Euler angles, (0, 0, 0).
		return Quaternion.Euler(BF_PlayerPrefs.GetVector3("Quaternion:" + _key, Quaternion.identity.eulerAngles));
	}

	public static Quaternion GetQuaternion(string _key, Quaternion _defaultValue)
	{
		return Quaternion.Euler(BF_PlayerPrefs.GetVector3("Quaternion:" + _key, _defaultValue.eulerAngles));
	}

	/// <summary>
	/// Element keys gain the "Quaternion:" prefix inside SetQuaternion. For key "rot", element 0's
	/// x angle is stored as "Quaternion:PlayerPrefsArray:Quaternion:rot0-x".
	/// </summary>
	public static void SetQuaternionArray(string _key, Quaternion[] _value)
	{
		BF_PlayerPrefs.SetInt("PlayerPrefsArray:Quaternion:L:" + _key, _value.Length);

		for (int i = 0; i < _value.Length; ++i)
		{
			BF_PlayerPrefs.SetQuaternion("PlayerPrefsArray:Quaternion:" + _key + i.ToString(), _value[i]);
		}
	}

	public static Quaternion[] GetQuaternionArray(string _key)
	{
		Quaternion[] tempArray = new Quaternion[BF_PlayerPrefs.GetInt("PlayerPrefsArray:Quaternion:L:" + _key)];

		for (int i = 0; i < BF_PlayerPrefs.GetInt("PlayerPrefsArray:Quaternion:L:" + _key); ++i)
		{
			tempArray.SetValue(BF_PlayerPrefs.GetQuaternion("PlayerPrefsArray:Quaternion:" + _key + i.ToString()), i);
		}

		return tempArray;
	}

	/// <summary>
	/// Packs x, y, width and height into a Vector4 under "Rect:" + key, so width is stored as -z
	/// and height as -w.
	/// </summary>
	public static void SetRect(string _key, Rect _value)
	{
		BF_PlayerPrefs.SetVector4("Rect:" + _key, new Vector4(_value.x, _value.y, _value.width, _value.height));
	}

	public static Rect GetRect(string _key)
	{
		// Missing fields read as 0, giving a zero-sized Rect at the origin.
		Vector4 temp_vector = BF_PlayerPrefs.GetVector4("Rect:" + _key, Vector4.zero);
		return new Rect(temp_vector.x, temp_vector.y, temp_vector.z, temp_vector.w);
	}

	public static Rect GetRect(string _key, Rect _defaultValue)
	{
		Vector4 temp_vector = BF_PlayerPrefs.GetVector4("Rect:" + _key, new Vector4(_defaultValue.x, _defaultValue.y, _defaultValue.width, _defaultValue.height));
		return new Rect(temp_vector.x, temp_vector.y, temp_vector.z, temp_vector.w);
	}

	public static void SetRectArray(string _key, Rect[] _value)
	{
		BF_PlayerPrefs.SetInt("PlayerPrefsArray:Rect:L:" + _key, _value.Length);

		for (int i = 0; i < _value.Length; ++i)
		{
			BF_PlayerPrefs.SetRect("PlayerPrefsArray:Rect:" + _key + i.ToString(), _value[i]);
		}
	}

	public static Rect[] GetRectArray(string _key)
	{
		Rect[] tempArray = new Rect[BF_PlayerPrefs.GetInt("PlayerPrefsArray:Rect:L:" + _key)];

		for (int i = 0; i < BF_PlayerPrefs.GetInt("PlayerPrefsArray:Rect:L:" + _key); ++i)
		{
			tempArray.SetValue(BF_PlayerPrefs.GetRect("PlayerPrefsArray:Rect:" + _key + i.ToString()), i);
		}

		return tempArray;
	}


}
