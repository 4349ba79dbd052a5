using System;
using UnityEngine;
using SydaTia.Game;

namespace Ixberex
{
    /// <summary>
    /// A table: its parse function and its name, which is also its file name without ".txt".
    /// </summary>
    public class TDTableMetaData
    {
        public DTableOnParse onParse { get; private set; }
        public string tableName { get; private set; }

        public TDTableMetaData(DTableOnParse onParse, string tableName)
        {
            this.onParse = onParse;
            this.tableName = tableName;
        }
    }

    /// <summary>
    /// Loads every table when added. A table's text comes from the remote config when it has one,
    /// else from Resources/&lt;name&gt;.txt; a missing file leaves the table empty with a warning.
    /// </summary>
    public class TableModule : AbstractModule
    {
        public bool isTableLoadFinish { get; private set; }

        protected override void OnComAwake()
        {
            var tables = new TDTableMetaData[]
            {
                TDAppConfigTable.metaData, TDLanguageTable.metaData, TDConstTable.metaData, TDPurchaseTable.metaData,
                TDItemTable.metaData, TDItemTypeTable.metaData, TDSceneryTable.metaData, TDLetterTable.metaData,
                TDFriendsTable.metaData, TDFrogStateTable.metaData, TDFrogMessageTable.metaData,
                TDFrogCountryTable.metaData, TDFrogChatTable.metaData, TDFrogAnimTable.metaData,
                TDPlaymateTable.metaData, TDLotteryTable.metaData, TDSignTable.metaData, TDTitleTable.metaData,
                TDTvConfigTable.metaData, TDAchievementTypeTable.metaData, TDAchievementTable.metaData,
                TDGuideTable.metaData,
            };
            foreach (var table in tables)
            {
                LoadTable(table);
            }
            // Needs both the letter and the scenery rows, and must run only once.
            TDLetterTable.InitLetterTable();
            isTableLoadFinish = true;
        }

        public void ReloadTable(TDTableMetaData[] metaData, Action onFinish)
        {
            foreach (var table in metaData)
            {
                LoadTable(table);
            }
            if (onFinish != null)
            {
                onFinish();
            }
        }

        private static void LoadTable(TDTableMetaData table)
        {
            byte[] data;
            if (!TSingleton<RemoteConfigMgr>.S.TryGetConfig(table.tableName, out data))
            {
                var asset = Resources.Load<TextAsset>(table.tableName);
                if (asset == null)
                {
                    Log.w("Table file not found: " + table.tableName);
                    return;
                }
                data = asset.bytes;
            }
            table.onParse(data);
        }
    }
}
