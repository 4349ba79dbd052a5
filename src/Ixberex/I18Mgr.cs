using System.Collections.Generic;
using UnityEngine;
using SydaTia.Game;

namespace Ixberex
{
    /// <summary>
    /// The current language, kept in PlayerPrefs (English at first). Its prefix names the language
    /// table, e.g. "language_en".
    /// </summary>
    public class I18Mgr : TSingleton<I18Mgr>
    {
        private const string LANGUAGE_KEY = "i18_language";

        private static Dictionary<SystemLanguage, string> s_Prefixes = new Dictionary<SystemLanguage, string>
        {
            { SystemLanguage.English, "en" }, { SystemLanguage.ChineseSimplified, "zh" },
        };

        /// <summary>
        /// The file prefix of the current language; a language without a table falls back to "en".
        /// </summary>
        public string languagePrefix
        {
            get
            {
                string prefix;
                var language = (SystemLanguage)PlayerPrefs.GetInt(LANGUAGE_KEY, (int)SystemLanguage.English);
                return s_Prefixes.TryGetValue(language, out prefix) ? prefix : "en";
            }
        }

        /// <summary>
        /// Saves the language, reloads the language table and then sends
        /// EventID.OnLanguageTableSwitchFinish.
        /// </summary>
        public void SwitchLanguage(SystemLanguage language)
        {
            PlayerPrefs.SetInt(LANGUAGE_KEY, (int)language);
            GameMgr.S.tableModule.ReloadTable(new TDTableMetaData[] { TDLanguageTable.metaData }, () =>
            {
                TSingleton<EventSystem>.S.Send(EventID.OnLanguageTableSwitchFinish);
            });
        }
    }

    /// <summary>
    /// One text of the language table: Id is the key, Value the text.
    /// </summary>
    public class TDLanguage
    {
        public string id { get; private set; }
        public string value { get; private set; }

        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int column;
            while ((column = dataR.MoreFieldOnRow()) != -1)
            {
                switch (filedIndex[column])
                {
                    case 0: id = dataR.ReadString(); break;
                    case 1: value = dataR.ReadString(); break;
                }
            }
        }

        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            return new Dictionary<string, int> { { "Id", 0 }, { "Value", 1 } };
        }
    }

    /// <summary>
    /// Texts of the current language, from the table "language_&lt;I18Mgr prefix&gt;".
    /// </summary>
    public static class TDLanguageTable
    {
        private static Dictionary<string, string> m_Texts = new Dictionary<string, string>();

        /// <summary>
        /// Follows the current language, so read it again after a switch.
        /// </summary>
        public static TDTableMetaData metaData
        {
            get { return new TDTableMetaData(Parse, "language_" + I18Mgr.S.languagePrefix); }
        }

        public static void Parse(byte[] fileData)
        {
            m_Texts.Clear();
            var reader = new DataStreamReader(fileData);
            int rowCount = reader.GetRowCount();
            int[] fieldIndex = reader.GetFieldIndex(TDLanguage.GetFieldHeadIndex());
            for (int i = 0; i < rowCount; i++)
            {
                var row = new TDLanguage();
                row.ReadRow(reader, fieldIndex);
                if (row.id != null && !m_Texts.ContainsKey(row.id))
                {
                    m_Texts.Add(row.id, row.value ?? string.Empty);
                }
            }
        }

        /// <summary>
        /// An unknown key logs a warning and returns the key itself.
        /// </summary>
        public static string Get(string key)
        {
            string text;
            if (m_Texts.TryGetValue(key, out text))
            {
                return text;
            }
            Log.w("Language key not found: " + key);
            return key;
        }

        public static string GetFormat(string key, params object[] args)
        {
            return string.Format(Get(key), args);
        }
    }
}
