using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Fetches the config tables from the folder named by the environment variable
    /// REMOTE_CONFIG_DIR. With none set the check finishes at once and the shipped tables stay.
    /// TableModule parses a fetched file in place of the shipped one.
    /// </summary>
    public class RemoteConfigMgr : TSingleton<RemoteConfigMgr>
    {
        public const string SOURCE_ENV = "REMOTE_CONFIG_DIR";

        private List<string> m_ConfigFiles = new List<string>();
        private Dictionary<string, byte[]> m_Configs = new Dictionary<string, byte[]>();

        public void Init()
        {
            AddExtendConfig(TDAppConfigTable.metaData.tableName + ".txt");
        }

        public void AddExtendConfig(string fileName)
        {
            if (!m_ConfigFiles.Contains(fileName))
            {
                m_ConfigFiles.Add(fileName);
            }
        }

        public void StartChecker(Action onFinish)
        {
            var dir = Environment.GetEnvironmentVariable(SOURCE_ENV);
            if (!string.IsNullOrEmpty(dir))
            {
                foreach (var file in m_ConfigFiles)
                {
                    var path = Path.Combine(dir, file);
                    if (File.Exists(path))
                    {
                        m_Configs[Path.GetFileNameWithoutExtension(file)] = File.ReadAllBytes(path);
                    }
                }
            }
            onFinish();
        }

        /// <summary>
        /// The fetched text of a table, by table name.
        /// </summary>
        public bool TryGetConfig(string tableName, out byte[] data)
        {
            return m_Configs.TryGetValue(tableName, out data);
        }

        /// <summary>
        /// True when the config entry for this app has a version above Application.version.
        /// </summary>
        public bool CheckAppHasNewVersion()
        {
            var handler = TDAppConfigTable.GetConfigHandler(Application.identifier);
            Version remote, local;
            return handler != null && Version.TryParse(handler.version, out remote)
                && Version.TryParse(Application.version, out local) && remote > local;
        }

        public void OpenAppDownloadUrl(TDAppConfigTable.ConfigHandler handler)
        {
            Application.OpenURL(handler.url);
        }
    }

    /// <summary>
    /// The "app_config" table: per bundle id (Id) the newest Version, its Desc and the download Url.
    /// Parse reads the rows; Reset makes the last parsed rows the ones GetConfigHandler returns.
    /// </summary>
    public static class TDAppConfigTable
    {
        public class ConfigHandler
        {
            public string bundleID { get; internal set; }
            public string version { get; internal set; }
            public string desc { get; internal set; }
            public string url { get; internal set; }
        }

        private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "app_config");
        private static List<ConfigHandler> m_DataList = new List<ConfigHandler>();
        private static Dictionary<string, ConfigHandler> m_Handlers = new Dictionary<string, ConfigHandler>();

        public static TDTableMetaData metaData
        {
            get { return m_MetaData; }
        }

        public static void Parse(byte[] fileData)
        {
            m_DataList.Clear();
            var reader = new DataStreamReader(fileData);
            int rowCount = reader.GetRowCount();
            int[] fieldIndex = reader.GetFieldIndex(new Dictionary<string, int> { { "Id", 0 }, { "Version", 1 }, { "Desc", 2 }, { "Url", 3 } });
            for (int i = 0; i < rowCount; i++)
            {
                var handler = new ConfigHandler();
                int column;
                while ((column = reader.MoreFieldOnRow()) != -1)
                {
                    switch (fieldIndex[column])
                    {
                        case 0: handler.bundleID = reader.ReadString(); break;
                        case 1: handler.version = reader.ReadString(); break;
                        case 2: handler.desc = reader.ReadString(); break;
                        case 3: handler.url = reader.ReadString(); break;
                    }
                }
                m_DataList.Add(handler);
            }
        }

        public static void Reset()
        {
            m_Handlers.Clear();
            foreach (var handler in m_DataList)
            {
                if (handler.bundleID != null && !m_Handlers.ContainsKey(handler.bundleID))
                {
                    m_Handlers.Add(handler.bundleID, handler);
                }
            }
        }

        /// <summary>
        /// Null when the table has no entry for the bundle id.
        /// </summary>
        public static ConfigHandler GetConfigHandler(string bundleID)
        {
            ConfigHandler handler;
            m_Handlers.TryGetValue(bundleID, out handler);
            return handler;
        }
    }
}
