/*
 * Loads the frog chat table into a static dictionary keyed by id and a list in the data's order,
 * and serves id lookups from them. Reset is what copies each row into its vector form. It runs
 * after the row is already stored, so the cached objects carry the filled vector. A reparse clears
 * both collections before reading.
 */
using System.Collections.Generic;
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
	/// <summary>
	/// Game frog chat data.
	/// </summary>
	public static class TDFrogChatTable
	{
		/// <summary>
		/// Pairs the table key with Parse as this table's loading entry point.
		/// </summary>
		private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "frog_chat");

		//外部系统只需要关心此行代码即可 //
		public static TDTableMetaData metaData { get { return m_MetaData; } }

		public static void Parse(byte[] fileData)
		{
			m_DataCache.Clear();
			m_DataList.Clear();
			// 1.读成STREAM的格式 //
			DataStreamReader dataR = new DataStreamReader(fileData);
			int rowCount = dataR.GetRowCount();

			// 2.读取首行的栏位描述信息 //
			int[] filedIndex = dataR.GetFieldIndex(TDFrogChat.GetFieldHeadIndex());

			// 3.逐行读取模板数据 //
			TDFrogChat memberInstance;
			for (int index = 0; index < rowCount; index++)
			{
				// 3.1 逐行读取模板数据 //
				memberInstance = new TDFrogChat();
				memberInstance.ReadRow(dataR, filedIndex);
				// 3.2 将读取的数据写入到DataCache和DataList //
				// 3.3 因为数据要能Insert和Delete，所以DataCache和DataList是独立的 //
				OnAddRow(memberInstance);
				// 3.4可能外部系统根据自有的数组重读解析后需要清空之前的数据 //
				memberInstance.Reset();
				//3.5处理完增加行后添加自定义的处理 //
				CompleteRowAdd(memberInstance);
			}

			Log.i(string.Format("Parse Success TDFrogChat"));
		}

		//在表格的主键设置自定义逻辑代码,自行处理
		private static void OnAddRow(TDFrogChat memberInstance)
		{
			int memberInstanceId = memberInstance.id;
			// When ids repeat, the first row is kept. The later row is logged and kept out of both
			// collections, though it is still reset.
			if (m_DataCache.ContainsKey(memberInstanceId))
			{
				Log.e(string.Format("Invaild,  TDFrogChatTable Id already exists {0}", memberInstanceId));
				return;
			}

			m_DataCache.Add(memberInstanceId, memberInstance);
			m_DataList.Add(memberInstance);
		}

		private static void CompleteRowAdd(TDFrogChat tdData)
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
		/// Hands out the live list rather than a copy.
		/// </summary>
		public static List<TDFrogChat> dataList { get { return m_DataList; } }

		private static Dictionary<int, TDFrogChat> m_DataCache = new Dictionary<int, TDFrogChat>();
		private static List<TDFrogChat> m_DataList = new List<TDFrogChat>();

		public static TDFrogChat GetData(int key)
		{
			// An unknown key returns null after a warning, so callers must check the result.
			if (m_DataCache.ContainsKey(key))
			{
				return m_DataCache[key];
			}

			Log.w(string.Format("Can't find key {0} in TDFrogChat", key));
			return null;
		}

	} //class end
} //namespace end
