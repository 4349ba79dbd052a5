/*
 * Loads the "letter" table into an id dictionary and an ordered list, with the same
 * clear-then-read Parse and first-id-wins rule as the other tables. InitLetterTable then links the
 * letters to sceneries, so both this table and the scenery table must be parsed before it runs.
 */
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
    public static class TDLetterTable
    {
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "letter");
        static Dictionary<int, TDLetter> m_DataCache = new Dictionary<int, TDLetter>();
        static List<TDLetter> m_DataList = new List<TDLetter>();

        static void CompleteRowAdd(TDLetter tdData)
        {

        }

		/// <summary>
		/// Appends each letter to the scenery whose id equals its scenery value, and logs and
		/// leaves unlinked any letter whose scenery is not found. AddLetter does no duplicate check
		/// and Parse does not touch the sceneries' lists, so calling this twice without reloading
		/// sceneries adds every letter twice.
		/// </summary>
		public static void InitLetterTable(){
			for (int i = 0; i < m_DataList.Count; i++)
			{
				TDScenery scenery = TDSceneryTable.GetData(m_DataList[i].scenery);
				if(scenery == null){
					Log.e("Invalid Config For Letter:" + m_DataList[i].id);
					continue;
				}
				scenery.AddLetter(m_DataList[i]);
			}

		}

        public static TDTableMetaData metaData
        {
            get { return m_MetaData; }
        }

        public static void Parse(byte[] fileData)
        {
            m_DataCache.Clear();
            m_DataList.Clear();
            DataStreamReader dataStreamReader = new DataStreamReader(fileData);
            int rowCount = dataStreamReader.GetRowCount();
            int[] filedIndex = dataStreamReader.GetFieldIndex(TDLetter.GetFieldHeadIndex());
            for (int i = 0; i < rowCount; ++i)
            {
                TDLetter tdLetter = new TDLetter();
                tdLetter.ReadRow(dataStreamReader, filedIndex);
                OnAddRow(tdLetter);
                tdLetter.Reset();
                CompleteRowAdd(tdLetter);
            }
            Log.i(string.Format("Parse Success {0}", "TDLetter"));
        }

        /// <summary>
        /// Repeated ids are logged and dropped here, so InitLetterTable never sees them.
        /// </summary>
        private static void OnAddRow(TDLetter memberInstance)
        {
            int key = memberInstance.id;
            if (m_DataCache.ContainsKey(key))
            {
                Log.e(string.Format("Invaild,  TDLetterTable Id already exists {0}", key));
                return;
            }
            m_DataCache.Add(key, memberInstance);
            m_DataList.Add(memberInstance);
        }

        public static void Reload(byte[] fileData)
        {
            Parse(fileData);
        }

        public static int count
        {
            get
            {
                return m_DataCache.Count;
            }
        }

        public static List<TDLetter> dataList
        {
            get
            {
                return m_DataList;
            }
        }

        public static TDLetter GetData(int key)
        {
            if (m_DataCache.ContainsKey(key))
            {
                return m_DataCache[key];
            }
            Log.w(string.Format("Can't find key {0} in {1}", key, "TDLetter"));
            return null;
        }
    }
}
