/*
 * Loads the playmate table and serves lookups by id or a random pick. Parse clears the static
 * dictionary and list, then files each TDPlaymate row under its id. GetRandomPlaymate draws from
 * the same list that dataList exposes, so it needs a parse that produced rows before it is called.
 */
using System.Collections.Generic;
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
	/// <summary>
	/// Game plyamate data.
	/// </summary>
	public static class TDPlaymateTable
	{
		private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "playmate");

		public static TDPlaymate GetRandomPlaymate()
		{
			// Makes no empty check, so callers need the table parsed with at least one row first.
			// The index comes from RandomHelper.Range over 0 and the row count.
			return dataList[RandomHelper.Range(0, dataList.Count)];
		}
		//外部系统只需要关心此行代码即可 //
		public static TDTableMetaData metaData { get { return m_MetaData; } }

		public static void Parse(byte[] fileData)
		{
			m_DataCache.Clear();
			m_DataList.Clear();

			DataStreamReader dataR = new DataStreamReader(fileData);
			int rowCount = dataR.GetRowCount();

			int[] filedIndex = dataR.GetFieldIndex(TDPlaymate.GetFieldHeadIndex());

			TDPlaymate memberInstance;
			for (int index = 0; index < rowCount; index++)
			{
				memberInstance = new TDPlaymate();
				memberInstance.ReadRow(dataR, filedIndex);
				OnAddRow(memberInstance);
				memberInstance.Reset();
				CompleteRowAdd(memberInstance);
			}

			Log.i(string.Format("Parse Success TDPlaymate"));
		}

		//在表格的主键设置自定义逻辑代码,自行处理
		private static void OnAddRow(TDPlaymate memberInstance)
		{
			int memberInstanceId = memberInstance.id;
			// A repeated id keeps the first row; the later one is logged and left out of both
			// collections, so it can never be picked at random.
			if (m_DataCache.ContainsKey(memberInstanceId))
			{
				Log.e(string.Format("Invaild,  TDPlaymateTable Id already exists {0}", memberInstanceId));
				return;
			}

			m_DataCache.Add(memberInstanceId, memberInstance);
			m_DataList.Add(memberInstance);
		}

		private static void CompleteRowAdd(TDPlaymate tdData)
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
		/// The live list, shared with GetRandomPlaymate, so a caller's edits change what can be
		/// picked.
		/// </summary>
		public static List<TDPlaymate> dataList { get { return m_DataList; } }

		private static Dictionary<int, TDPlaymate> m_DataCache = new Dictionary<int, TDPlaymate>();
		private static List<TDPlaymate> m_DataList = new List<TDPlaymate>();

		public static TDPlaymate GetData(int key)
		{
			// An unknown key returns null after a warning.
			if (m_DataCache.ContainsKey(key))
			{
				return m_DataCache[key];
			}

			Log.w(string.Format("Can't find key {0} in TDPlaymate", key));
			return null;
		}

	} //class end
} //namespace end
