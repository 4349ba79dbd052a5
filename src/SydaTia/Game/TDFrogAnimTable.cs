/*
 * Loads the frog animation table and answers lookups by id or by frog state. Parse clears the
 * static dictionary and list, reads the header, then builds one TDFrogAnim per row and stores it
 * through OnAddRow. GetData and GetFrogAnimByState only read those collections afterwards. The
 * dictionary serves lookups by id, and the list keeps the data's order for scans.
 */
using System.Collections.Generic;
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
	/// <summary>
	/// Game frog animation data.
	/// </summary>
	public static class TDFrogAnimTable
	{
		private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "frog_anim");

		public static List<TDFrogAnim> GetFrogAnimByState(FrogState state)
		{
			// The enum is compared by its integer value against the FrogState column as it was
			// read.
			int intState = (int)state;
			// A new list on each call, empty when no row matches; the list belongs to the caller,
			// but its items are the stored rows.
			List<TDFrogAnim> retList = new List<TDFrogAnim>();
			// Scans from the last row back, so matches come out in reverse order: rows with ids 4,
			// 7 and 9 that are all in the requested state return as 9, 7, 4.
			for (int i = m_DataList.Count - 1; i >= 0; i--)
			{
				if (m_DataList[i].frogState == intState)
				{
					retList.Add(m_DataList[i]);
				}
			}
			return retList;
		}
		//外部系统只需要关心此行代码即可 //
		public static TDTableMetaData metaData { get { return m_MetaData; } }

		public static void Parse(byte[] fileData)
		{
			m_DataCache.Clear();
			m_DataList.Clear();

			DataStreamReader dataR = new DataStreamReader(fileData);
			int rowCount = dataR.GetRowCount();

			int[] filedIndex = dataR.GetFieldIndex(TDFrogAnim.GetFieldHeadIndex());

			TDFrogAnim memberInstance;
			for (int index = 0; index < rowCount; index++)
			{
				memberInstance = new TDFrogAnim();
				memberInstance.ReadRow(dataR, filedIndex);
				// OnAddRow drops a duplicate id, yet Reset and CompleteRowAdd still run on that
				// dropped row.
				OnAddRow(memberInstance);
				memberInstance.Reset();
				CompleteRowAdd(memberInstance);
			}

			Log.i(string.Format("Parse Success TDFrogAnim"));
		}

		//在表格的主键设置自定义逻辑代码,自行处理
		private static void OnAddRow(TDFrogAnim memberInstance)
		{
			int memberInstanceId = memberInstance.id;
			if (m_DataCache.ContainsKey(memberInstanceId))
			{
				Log.e(string.Format("Invaild,  TDFrogAnimTable Id already exists {0}", memberInstanceId));
				return;
			}

			m_DataCache.Add(memberInstanceId, memberInstance);
			m_DataList.Add(memberInstance);
		}

		private static void CompleteRowAdd(TDFrogAnim tdData)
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
		/// The live list is handed out, so a caller that edits it alters what GetFrogAnimByState
		/// scans.
		/// </summary>
		public static List<TDFrogAnim> dataList { get { return m_DataList; } }

		private static Dictionary<int, TDFrogAnim> m_DataCache = new Dictionary<int, TDFrogAnim>();
		private static List<TDFrogAnim> m_DataList = new List<TDFrogAnim>();

		public static TDFrogAnim GetData(int key)
		{
			// A missing key logs a warning and yields null rather than throwing.
			if (m_DataCache.ContainsKey(key))
			{
				return m_DataCache[key];
			}

			Log.w(string.Format("Can't find key {0} in TDFrogAnim", key));
			return null;
		}

	} //class end
} //namespace end
