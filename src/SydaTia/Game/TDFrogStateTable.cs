/*
 * Loads the frog state table and serves lookups by id. Parse clears the static dictionary and
 * list, reads the header, then turns each row into a TDFrogState stored under its id. GetData,
 * count and dataList only read the result of the last parse.
 */
using System.Collections.Generic;
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
	/// <summary>
	/// Game frog state data.
	/// </summary>
	public static class TDFrogStateTable
	{
		private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "frog_state");

		//外部系统只需要关心此行代码即可 //
		public static TDTableMetaData metaData { get { return m_MetaData; } }

		public static void Parse(byte[] fileData)
		{
			// Clearing first means a reparse replaces all states rather than adding to them.
			m_DataCache.Clear();
			m_DataList.Clear();

			DataStreamReader dataR = new DataStreamReader(fileData);
			int rowCount = dataR.GetRowCount();

			// The header decides the column order, so ReadRow still fills the right fields when
			// the columns are reordered.
			int[] filedIndex = dataR.GetFieldIndex(TDFrogState.GetFieldHeadIndex());

			TDFrogState memberInstance;
			for (int index = 0; index < rowCount; index++)
			{
				memberInstance = new TDFrogState();
				memberInstance.ReadRow(dataR, filedIndex);
				OnAddRow(memberInstance);
				memberInstance.Reset();
				CompleteRowAdd(memberInstance);
			}

			Log.i(string.Format("Parse Success TDFrogState"));
		}

		//在表格的主键设置自定义逻辑代码,自行处理
		private static void OnAddRow(TDFrogState memberInstance)
		{
			int memberInstanceId = memberInstance.id;
			// A repeated id keeps the first row; the later one is logged and left out of both
			// collections.
			if (m_DataCache.ContainsKey(memberInstanceId))
			{
				Log.e(string.Format("Invaild,  TDFrogStateTable Id already exists {0}", memberInstanceId));
				return;
			}

			m_DataCache.Add(memberInstanceId, memberInstance);
			m_DataList.Add(memberInstance);
		}

		private static void CompleteRowAdd(TDFrogState tdData)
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
		/// Returns the stored list itself, so changes made by a caller persist until the next
		/// parse.
		/// </summary>
		public static List<TDFrogState> dataList { get { return m_DataList; } }

		private static Dictionary<int, TDFrogState> m_DataCache = new Dictionary<int, TDFrogState>();
		private static List<TDFrogState> m_DataList = new List<TDFrogState>();

		public static TDFrogState GetData(int key)
		{
			// A missing key logs a warning and gives null, so callers must check the result.
			if (m_DataCache.ContainsKey(key))
			{
				return m_DataCache[key];
			}

			Log.w(string.Format("Can't find key {0} in TDFrogState", key));
			return null;
		}

	} //class end
} //namespace end
