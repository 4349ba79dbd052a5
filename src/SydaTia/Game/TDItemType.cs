/*
 * Holds one row of the "item_type" table, an id and a name, filled by ReadRow with the same
 * header-index scheme as the other row classes. GetFieldHeadIndex maps "Id" to 0 and "Name" to 1,
 * and those numbers are the switch cases in ReadRow.
 */
using Ixberex;

namespace SydaTia.Game
{
	public class TDItemType
	{
		private EInt m_Id = 0;
		private string m_Name;

		public TDItemType()
		{

		}

		public void Reset()
		{

		}

		public int id
		{
			get
			{
				return m_Id;
			}
		}

		public string name
		{
			get
			{
				return m_Name;
			}
		}
		public void ReadRow(DataStreamReader dataR, int[] filedIndex)
		{
			int rowFiledIndex = 0;
			while (true)
			{
				rowFiledIndex = dataR.MoreFieldOnRow();
				if (rowFiledIndex == -1)
				{
					break;
				}
				switch (filedIndex[rowFiledIndex])
				{
				case 0:
					m_Id = dataR.ReadInt();
					break;
				case 1:
					m_Name = dataR.ReadString();
					break;
				default:
					break;
				}
			}
		}
		public static System.Collections.Generic.Dictionary<string, int> GetFieldHeadIndex()
		{
			System.Collections.Generic.Dictionary<string, int> fileNameIndexs = new System.Collections.Generic.Dictionary<string, int>(2);
			fileNameIndexs.Add("Id", 0);
			fileNameIndexs.Add("Name", 1);
			return fileNameIndexs;
		}
	}
}
