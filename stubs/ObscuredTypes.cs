// Stand-in for the anti-cheat library CodeStage.AntiCheat.ObscuredTypes, which can't be had here:
// ObscuredInt holds a plain int, and ObscuredPrefs keeps its keys in a plain text file, one
// "key=value" a line. No encryption.
using System;
using System.Collections.Generic;
using System.IO;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        readonly int value;

        ObscuredInt(int value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredInt(int value)
        {
            return new ObscuredInt(value);
        }

        public static implicit operator int(ObscuredInt value)
        {
            return value.value;
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    public static class ObscuredPrefs
    {
        static string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SlotMachine", "prefs.txt");
        static Dictionary<string, int> keys;

        /// <summary>
        /// The file the keys are kept in. Setting it reads the keys anew from that file, as a
        /// restart of the game does.
        /// </summary>
        public static string FilePath
        {
            get { return filePath; }
            set
            {
                filePath = value;
                keys = null;
            }
        }

        static Dictionary<string, int> Keys()
        {
            if (keys == null)
            {
                keys = new Dictionary<string, int>();
                if (File.Exists(filePath))
                    foreach (string line in File.ReadAllLines(filePath))
                    {
                        string[] pair = line.Split('=');
                        keys[pair[0]] = int.Parse(pair[1]);
                    }
            }
            return keys;
        }

        /// <summary>
        /// 0 for a missing key.
        /// </summary>
        public static int GetInt(string key)
        {
            int value;
            return Keys().TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Keys()[key] = value;
        }

        public static bool GetBool(string key)
        {
            return GetInt(key) != 0;
        }

        public static void SetBool(string key, bool value)
        {
            SetInt(key, value ? 1 : 0);
        }

        /// <summary>
        /// Writes the keys to the file.
        /// </summary>
        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in Keys())
                lines.Add(pair.Key + "=" + pair.Value);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            File.WriteAllLines(filePath, lines);
        }
    }
}
