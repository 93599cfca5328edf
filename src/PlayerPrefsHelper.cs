/*
 * Wraps Unity PlayerPrefs so that float, int, string and bool values are stored as strings, with
 * both key and value passed through the Encrypt extension keyed by
 * SystemInfo.deviceUniqueIdentifier and read back through Decrypt. Getters first migrate any value
 * found under the plain key: they re-store it through the matching setter, delete the plain entry
 * and then read the transformed one. Vector3 and Quaternion values are kept as untransformed
 * per-component floats under suffixed keys. Setters and migrations call PlayerPrefs.Save straight
 * away.
 */
using Assets.Scripts.Common;
using UnityEngine;
public static class PlayerPrefsHelper
{
	public static void DeleteAll()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}

	public static void DeleteKey(string key)
	{
		// A value may exist in either form, so both the plain and the transformed entries are
		// removed.
		if (PlayerPrefs.HasKey(key))
		{
			PlayerPrefs.DeleteKey(key);
		}
		PlayerPrefs.DeleteKey(key.Encrypt(SystemInfo.deviceUniqueIdentifier));
		PlayerPrefs.Save();
	}

	public static float GetFloat(string key, float defaultValue = 0f)
	{
		if (PlayerPrefs.HasKey(key))
		{
			// SetFloat writes under the transformed key, so the read below finds the migrated
			// value.
			SetFloat(key, PlayerPrefs.GetFloat(key));
			PlayerPrefs.DeleteKey(key);
			PlayerPrefs.Save();
		}
		// The default is transformed too, so Decrypt returns its text for a missing key; for
		// example, a default of 2.5 comes back as 2.5.
		return float.Parse(PlayerPrefs.GetString(key.Encrypt(SystemInfo.deviceUniqueIdentifier), defaultValue.ToString().Encrypt(SystemInfo.deviceUniqueIdentifier)).Decrypt(SystemInfo.deviceUniqueIdentifier));
	}

	public static int GetInt(string key, int defaultValue = 0)
	{
		if (PlayerPrefs.HasKey(key))
		{
			SetInt(key, PlayerPrefs.GetInt(key));
			PlayerPrefs.DeleteKey(key);
			PlayerPrefs.Save();
		}
		return int.Parse(PlayerPrefs.GetString(key.Encrypt(SystemInfo.deviceUniqueIdentifier), defaultValue.ToString().Encrypt(SystemInfo.deviceUniqueIdentifier)).Decrypt(SystemInfo.deviceUniqueIdentifier));
	}

	public static string GetString(string key, string defaultValue = "")
	{
		if (PlayerPrefs.HasKey(key))
		{
			SetString(key, PlayerPrefs.GetString(key));
			PlayerPrefs.DeleteKey(key);
			PlayerPrefs.Save();
		}
		return PlayerPrefs.GetString(key.Encrypt(SystemInfo.deviceUniqueIdentifier), defaultValue.Encrypt(SystemInfo.deviceUniqueIdentifier)).Decrypt(SystemInfo.deviceUniqueIdentifier);
	}

	public static bool GetBool(string key)
	{
		// A missing key reads as GetInt's default of 0, giving false.
		return GetInt(key) != 0;
	}

	public static Vector3 GetVector3(string key)
	{
		return GetVector3(key, Vector3.zero);
	}

	public static Vector3 GetVector3(string key, Vector3 defaultValue)
	{
		// Each component falls back on its own, so a missing ".y" entry only replaces y.
		return new Vector3
		{
			x = PlayerPrefs.GetFloat(key + ".x", defaultValue.x),
			y = PlayerPrefs.GetFloat(key + ".y", defaultValue.y),
			z = PlayerPrefs.GetFloat(key + ".z", defaultValue.z)
		};
	}

	public static Quaternion GetQuaternion(string key)
	{
		return GetQuaternion(key, Quaternion.identity);
	}

	public static Quaternion GetQuaternion(string key, Quaternion defaultValue)
	{
		return new Quaternion
		{
			x = PlayerPrefs.GetFloat(key + ".x", defaultValue.x),
			y = PlayerPrefs.GetFloat(key + ".y", defaultValue.y),
			z = PlayerPrefs.GetFloat(key + ".z", defaultValue.z),
			w = PlayerPrefs.GetFloat(key + ".w", defaultValue.w)
		};
	}

	public static bool HasKey(string key)
	{
		if (PlayerPrefs.HasKey(key))
		{
			return true;
		}
		// True if either the plain or the transformed entry exists.
		return PlayerPrefs.HasKey(key.Encrypt(SystemInfo.deviceUniqueIdentifier));
	}

	public static void SetFloat(string key, float value)
	{
		PlayerPrefs.SetString(key.Encrypt(SystemInfo.deviceUniqueIdentifier), value.ToString().Encrypt(SystemInfo.deviceUniqueIdentifier));
		PlayerPrefs.Save();
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetString(key.Encrypt(SystemInfo.deviceUniqueIdentifier), value.ToString().Encrypt(SystemInfo.deviceUniqueIdentifier));
		PlayerPrefs.Save();
	}

	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key.Encrypt(SystemInfo.deviceUniqueIdentifier), value.ToString().Encrypt(SystemInfo.deviceUniqueIdentifier));
		PlayerPrefs.Save();
	}

	public static void SetBool(string key, bool value)
	{
		// Stored as 1 or 0 through SetInt's transformed entry.
		SetInt(key, value ? 1 : 0);
	}

	public static void SetVector3(string key, Vector3 value)
	{
		// A Vector3 and a Quaternion saved under the same key share the ".x", ".y" and ".z"
		// entries.
		PlayerPrefs.SetFloat(key + ".x", value.x);
		PlayerPrefs.SetFloat(key + ".y", value.y);
		PlayerPrefs.SetFloat(key + ".z", value.z);
		PlayerPrefs.Save();
	}

	public static void SetQuaternion(string key, Quaternion value)
	{
		PlayerPrefs.SetFloat(key + ".x", value.x);
		PlayerPrefs.SetFloat(key + ".y", value.y);
		PlayerPrefs.SetFloat(key + ".z", value.z);
		PlayerPrefs.SetFloat(key + ".w", value.w);
		PlayerPrefs.Save();
	}
}
