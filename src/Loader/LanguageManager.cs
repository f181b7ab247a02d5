using System.Collections.Generic;
using UnityEngine;

namespace Loader
{
    /// <summary>
    /// The game's current language and its string tables: one text asset for each language under
    /// Resources, named after the language, a line "id=text" for each string.
    /// </summary>
    public static class LanguageManager
    {
        public enum Language
        {
            KO_KR,
            EN_US,
            ZH_CN,
            JA_JP
        }

        public static Language currentLanguage = Language.KO_KR;

        /// <summary>
        /// Each table is read once, on its first use.
        /// </summary>
        private static readonly Dictionary<Language, Dictionary<int, string>> tables = new Dictionary<Language, Dictionary<int, string>>();

        /// <summary>
        /// The text of that id in the current language, or an empty string where the table has none.
        /// </summary>
        public static string GetString(int id)
        {
            Dictionary<int, string> table;
            if (!tables.TryGetValue(currentLanguage, out table))
            {
                table = new Dictionary<int, string>();
                TextAsset asset = Resources.Load<TextAsset>(currentLanguage.ToString());
                foreach (string line in asset.text.Split('\n'))
                {
                    int split = line.IndexOf('=');
                    if (split > 0)
                    {
                        table[int.Parse(line.Substring(0, split))] = line.Substring(split + 1).TrimEnd('\r');
                    }
                }
                tables[currentLanguage] = table;
            }
            string text;
            return table.TryGetValue(id, out text) ? text : string.Empty;
        }
    }
}
