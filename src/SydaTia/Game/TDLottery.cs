/*
 * Holds one row of the "lottery" table: an id, a chance value used by TDLotteryTable's draws, a
 * prize count and an item id. ReadRow fills them through the header-index map from
 * GetFieldHeadIndex, whose numbers 0 to 3 must stay in step with the switch cases.
 */
using Ixberex;

namespace SydaTia.Game
{
	public class TDLottery
	{
		private EInt m_Id = 0;
		private EInt m_Chance = 0;
		private EInt m_PrizeCount = 0;
		private EInt m_ItemID = 0;

		public TDLottery()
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

		public int chance
		{
			get
			{
				return m_Chance;
			}
		}

		public int prizeCount
		{
			get
			{
				return m_PrizeCount;
			}
		}

		public int itemID
		{
			get
			{
				return m_ItemID;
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
					// How chance is read depends on the draw: GetPrize treats it as a running
					// threshold, and GetRandomPrize treats it as the row's own share.
					m_Chance = dataR.ReadInt();
					break;
				case 2:
					m_PrizeCount = dataR.ReadInt();
					break;
				case 3:
					m_ItemID = dataR.ReadInt();
					break;
				default:
					break;
				}
			}
		}
		public static System.Collections.Generic.Dictionary<string, int> GetFieldHeadIndex()
		{
			System.Collections.Generic.Dictionary<string, int> fileNameIndexs = new System.Collections.Generic.Dictionary<string, int>(4);
			fileNameIndexs.Add("Id", 0);
			fileNameIndexs.Add("Chance", 1);
			fileNameIndexs.Add("PrizeCount", 2);
			fileNameIndexs.Add("ItemID", 3);
			return fileNameIndexs;
		}
	}
}
