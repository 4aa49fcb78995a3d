// Stand-in for Anti-Cheat Toolkit's ObscuredTypes (CodeStage.AntiCheat.ObscuredTypes): the values
// and ObscuredPrefs kept in PlayerPrefs, with no encryption.
using System.Globalization;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        private int zhi;

        public static implicit operator ObscuredInt(int value) { return new ObscuredInt { zhi = value }; }
        public static implicit operator int(ObscuredInt value) { return value.zhi; }
        public static ObscuredInt operator ++(ObscuredInt value) { return value.zhi + 1; }

        public override string ToString() { return zhi.ToString(); }
    }

    public struct ObscuredString
    {
        private string zhi;

        public static implicit operator ObscuredString(string value) { return new ObscuredString { zhi = value }; }
        public static implicit operator string(ObscuredString value) { return value.zhi; }

        public override string ToString() { return zhi; }
    }

    public static class ObscuredPrefs
    {
        public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
        public static int GetInt(string key, int defaultValue) { return PlayerPrefs.GetInt(key, defaultValue); }
        public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
        public static string GetString(string key, string defaultValue) { return PlayerPrefs.GetString(key, defaultValue); }
        public static void SetLong(string key, long value) { PlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture)); }

        public static long GetLong(string key, long defaultValue)
        {
            return long.TryParse(PlayerPrefs.GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out long v) ? v : defaultValue;
        }

        public static void DeleteAll() { PlayerPrefs.DeleteAll(); }
    }
}
