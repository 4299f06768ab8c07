using PhoenixDatabaseKey;
using UnityEngine;

namespace AlneZo
{
    /// <summary>
    /// Reads and writes the game's stored values through PlayerPrefs; a key never set reads empty.
    /// </summary>
    public static class DatabaseScript
    {
        public static void SetData(DatabaseKey key, string value)
        {
            PlayerPrefs.SetString(key.ToString(), value);
        }

        public static void SetData(DatabaseKey key, string value, bool isSave)
        {
            SetData(key, value);
            if (isSave)
            {
                PlayerPrefs.Save();
            }
        }

        public static string GetData(DatabaseKey key)
        {
            return PlayerPrefs.GetString(key.ToString());
        }

        public static string GetDataWithoutKey(string rawKey)
        {
            return PlayerPrefs.GetString(rawKey);
        }
    }
}
