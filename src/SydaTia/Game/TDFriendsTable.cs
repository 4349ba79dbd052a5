/*
 * Holds the friends table in memory: Parse turns a byte buffer into TDFriends rows and files each
 * one both in an id-keyed dictionary and in a list that keeps the data's order. Every lookup reads
 * those two static collections, so it sees only the rows of the last parse. Each Parse or Reload
 * discards the previous rows first. GetFriendName adds one special case on top of GetData, for id
 * 1.
 */
using System.Collections.Generic;
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
	/// <summary>
	/// Game friend data.
	/// </summary>
	public static class TDFriendsTable
	{
		/// <summary>
		/// Pairs the table key with Parse, which is the entry point for loading this table's bytes.
		/// </summary>
		private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "friends");

		public static string GetFriendName(int id)
		{
			// Id 1 never reaches the table: its name comes from the FrogInfo data instead, so a
			// row with id 1 in the data is not used here.
			if (id == 1)
			{
				return DataClassHandler<FrogInfo>.data.GetFrogName();
			}
			TDFriends tdFriends = GetData(id);
			// A missing id gives an empty string rather than null; GetData has already logged a
			// warning for it.
			if (tdFriends == null)
			{
				return string.Empty;
			}
			return tdFriends.GetFriendName();
		}

		//外部系统只需要关心此行代码即可 //
		public static TDTableMetaData metaData { get { return m_MetaData; } }

		public static void Parse(byte[] fileData)
		{
			// Both collections are cleared first, so a reparse replaces the rows instead of
			// appending to them. The duplicate check in OnAddRow therefore only compares rows from
			// the same buffer.
			m_DataCache.Clear();
			m_DataList.Clear();

			DataStreamReader dataR = new DataStreamReader(fileData);
			int rowCount = dataR.GetRowCount();

			// Maps each header column to a property code from GetFieldHeadIndex, so ReadRow can
			// take the columns in any order.
			int[] filedIndex = dataR.GetFieldIndex(TDFriends.GetFieldHeadIndex());

			TDFriends memberInstance;
			for (int index = 0; index < rowCount; index++)
			{
				memberInstance = new TDFriends();
				memberInstance.ReadRow(dataR, filedIndex);
				OnAddRow(memberInstance);
				// Reset runs after the row is stored, on the same object, so anything it sets is
				// visible through the cache and the list.
				memberInstance.Reset();
				CompleteRowAdd(memberInstance);
			}

			Log.i(string.Format("Parse Success TDFriends"));
		}

		//在表格的主键设置自定义逻辑代码,自行处理
		private static void OnAddRow(TDFriends memberInstance)
		{
			int memberInstanceId = memberInstance.id;
			// On a duplicate id the first row wins. The later row is logged and kept out of both
			// collections, so count and dataList stay in step.
			if (m_DataCache.ContainsKey(memberInstanceId))
			{
				Log.e(string.Format("Invaild,  TDFriendsTable Id already exists {0}", memberInstanceId));
				return;
			}

			m_DataCache.Add(memberInstanceId, memberInstance);
			m_DataList.Add(memberInstance);
		}

		private static void CompleteRowAdd(TDFriends tdData)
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
		/// Returns the live list, so a caller that changes it changes the table itself until the
		/// next parse.
		/// </summary>
		public static List<TDFriends> dataList { get { return m_DataList; } }

		private static Dictionary<int, TDFriends> m_DataCache = new Dictionary<int, TDFriends>();
		private static List<TDFriends> m_DataList = new List<TDFriends>();

		public static TDFriends GetData(int key)
		{
			// An unknown key returns null after a warning, so callers must check the result.
			if (m_DataCache.ContainsKey(key))
			{
				return m_DataCache[key];
			}

			Log.w(string.Format("Can't find key {0} in TDFriends", key));
			return null;
		}

	} //class end
} //namespace end
