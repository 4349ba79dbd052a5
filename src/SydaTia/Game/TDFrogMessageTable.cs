/*
 * Loads the frog message table and picks messages by frog state. Parse fills a static dictionary
 * keyed by id and a list in the data's order. GetMessageList scans that list for one state, and
 * GetRandomMessage draws one entry from the result. Queries see only the rows of the last parse,
 * and a row dropped for a duplicate id never appears in either collection.
 */
using System.Collections.Generic;
using UnityEngine;
using Ixberex;
namespace SydaTia.Game
{
	/// <summary>
	/// Game frog message data.
	/// </summary>
	public static class TDFrogMessageTable
	{
		private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "frog_message");

		public static void InitMessageIndex()
		{

		}

		public static List<TDFrogMessage> GetMessageList(FrogState frogState)
		{
			List<TDFrogMessage> list = new List<TDFrogMessage>();
			int intState = (int)frogState;
			// A forward scan, so matches keep the data's order; a fresh list is built on each call
			// and is empty when nothing matches.
			for (int i = 0; i < m_DataList.Count; i++)
			{
				if (m_DataList[i].frogState == intState)
				{
					list.Add(m_DataList[i]);
				}
			}
			return list;
		}

		public static TDFrogMessage GetRandomMessage(FrogState frogState)
		{
			List<TDFrogMessage> list = GetMessageList(frogState);
			// No message for this state gives null, so callers must check before using it.
			if (list == null || list.Count == 0)
			{
				return null;
			}
			// Picks a position with RandomHelper.Range from 0 to the match count. The list is
			// rebuilt on each call, so every pick costs a full scan of the table.
			return list[RandomHelper.Range(0, list.Count)];
		}

		//外部系统只需要关心此行代码即可 //
		public static TDTableMetaData metaData { get { return m_MetaData; } }

		public static void Parse(byte[] fileData)
		{
			m_DataCache.Clear();
			m_DataList.Clear();

			DataStreamReader dataR = new DataStreamReader(fileData);
			int rowCount = dataR.GetRowCount();

			int[] filedIndex = dataR.GetFieldIndex(TDFrogMessage.GetFieldHeadIndex());

			TDFrogMessage memberInstance;
			for (int index = 0; index < rowCount; index++)
			{
				memberInstance = new TDFrogMessage();
				memberInstance.ReadRow(dataR, filedIndex);
				OnAddRow(memberInstance);
				memberInstance.Reset();
				CompleteRowAdd(memberInstance);
			}

			Log.i(string.Format("Parse Success TDFrogMessage"));
		}

		//在表格的主键设置自定义逻辑代码,自行处理
		private static void OnAddRow(TDFrogMessage memberInstance)
		{
			int memberInstanceId = memberInstance.id;
			// A repeated id keeps the first row; the later one is logged and left out of both the
			// cache and the list that GetMessageList scans.
			if (m_DataCache.ContainsKey(memberInstanceId))
			{
				Log.e(string.Format("Invaild,  TDFrogMessageTable Id already exists {0}", memberInstanceId));
				return;
			}

			m_DataCache.Add(memberInstanceId, memberInstance);
			m_DataList.Add(memberInstance);
		}

		private static void CompleteRowAdd(TDFrogMessage tdData)
		{
		}

		public static void Reload(byte[] fileData)
		{
			Parse(fileData);
		}

		// -------------------------------------------------------------------------------
		/// <summary>
		/// Gets the count of data.
		/// </summary>
		/// <value>The count.</value>
		public static int count { get { return m_DataCache.Count; } }

		/// <summary>
		/// The live list: edits made by a caller change what later state lookups see.
		/// </summary>
		public static List<TDFrogMessage> dataList { get { return m_DataList; } }

		private static Dictionary<int, TDFrogMessage> m_DataCache = new Dictionary<int, TDFrogMessage>();
		private static List<TDFrogMessage> m_DataList = new List<TDFrogMessage>();

		public static TDFrogMessage GetData(int key)
		{
			// An unknown key returns null after a warning.
			if (m_DataCache.ContainsKey(key))
			{
				return m_DataCache[key];
			}

			Log.w(string.Format("Can't find key {0} in TDFrogMessage", key));
			return null;
		}

	} //class end
} //namespace end
