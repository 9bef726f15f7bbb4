// Stand-in for the saved-preferences and value library the scripts use (ObscuredInt, ObscuredLong,
// ObscuredFloat, ObscuredString, ObscuredPrefs). Values are kept plainly: no obscuring is
// reproduced. ObscuredPrefs keeps every key in a plain text file, one "key=value" a line, written
// on each change; the environment variable GAME_PREFS names the file (prefs.txt by default).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        readonly int value;
        ObscuredInt(int value) { this.value = value; }
        public static implicit operator ObscuredInt(int v) { return new ObscuredInt(v); }
        public static implicit operator int(ObscuredInt v) { return v.value; }
        public static ObscuredInt operator ++(ObscuredInt v) { return v.value + 1; }
        public static ObscuredInt operator --(ObscuredInt v) { return v.value - 1; }
        public override string ToString() { return value.ToString(); }
        public string ToString(string format) { return value.ToString(format); }
    }

    public struct ObscuredLong
    {
        readonly long value;
        ObscuredLong(long value) { this.value = value; }
        public static implicit operator ObscuredLong(long v) { return new ObscuredLong(v); }
        public static implicit operator long(ObscuredLong v) { return v.value; }
        public override string ToString() { return value.ToString(); }
    }

    public struct ObscuredFloat
    {
        readonly float value;
        ObscuredFloat(float value) { this.value = value; }
        public static implicit operator ObscuredFloat(float v) { return new ObscuredFloat(v); }
        public static implicit operator float(ObscuredFloat v) { return v.value; }
        public override string ToString() { return value.ToString(); }
        public string ToString(string format) { return value.ToString(format); }
        public string ToString(IFormatProvider provider) { return value.ToString(provider); }
    }

    public struct ObscuredString
    {
        readonly string value;
        ObscuredString(string value) { this.value = value; }
        public static implicit operator ObscuredString(string v) { return new ObscuredString(v); }
        public static implicit operator string(ObscuredString v) { return v.value; }
        public override string ToString() { return value; }
    }

    public static class ObscuredPrefs
    {
        static string loadedFrom;
        static readonly Dictionary<string, string> keys = new Dictionary<string, string>();

        static string FilePath { get { return Environment.GetEnvironmentVariable("GAME_PREFS") ?? "prefs.txt"; } }

        /// <summary>
        /// The file is read once per path: when GAME_PREFS changes, the next call drops the cached
        /// keys and reads the new file, while outside edits to the same file after the first read
        /// are not seen.
        /// </summary>
        static Dictionary<string, string> Keys()
        {
            var path = FilePath;
            if (path == loadedFrom) return keys;
            keys.Clear();
            loadedFrom = path;
            if (File.Exists(path))
                foreach (var line in File.ReadAllLines(path))
                {
                    int eq = line.IndexOf('=');
                    // A line with no '=', or one that starts with '=', is skipped; the key ends at
                    // the first '=' and the rest of the line is the value.
                    if (eq > 0) keys[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
            return keys;
        }

        static void Set(string key, string value)
        {
            Keys()[key] = value;
            Write();
        }

        static void Write() { File.WriteAllLines(FilePath, keys.Select(k => k.Key + "=" + k.Value)); }

        public static int GetInt(string key)
        {
            return Keys().TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : 0;
        }

        public static float GetFloat(string key)
        {
            return Keys().TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0;
        }

        public static string GetString(string key) { return Keys().TryGetValue(key, out var v) ? v : ""; }
        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static bool HasKey(string key) { return Keys().ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            if (Keys().Remove(key)) Write();
        }
    }
}
