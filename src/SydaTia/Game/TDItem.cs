/*
 * Holds one row of the item table. ReadRow fills the fields from a DataStreamReader, and
 * GetFieldHeadIndex supplies the header-name-to-field-number map that the reader turns into the
 * per-column index array. The getters and language lookups expose the values afterwards. Only
 * ReadRow writes the fields, so an instance is read once and then only queried. Name, short
 * description and detail text are not stored: each is fetched from TDLanguageTable with a key
 * built from the id.
 */
using Ixberex;

namespace SydaTia.Game
{
	public class TDItem
	{
		/// <summary>
		/// EInt fields are assigned from int and returned as int by the getters, so they convert
		/// implicitly in both directions. A field whose column is absent from the file keeps the
		/// default set here.
		/// </summary>
		private EInt m_Id = 0;
		private EInt m_ItemType = 0;
		private bool m_IsInShop = false;
		private bool m_IsLottery = false;
		private bool m_IsConsume = false;
		private string m_Icon;
		private EInt m_Price = 0;
		private EInt m_Rare = 0;
		private EInt m_Distance = 0;
		private EInt m_DirectionX = 0;
		private EInt m_DirectionY = 0;
		private EInt m_Mount = 0;
		private EInt m_Humanity = 0;
		private EInt m_Island = 0;
		private EInt m_Temperature = 0;
		private bool m_IsValuable = false;
		private EInt m_Luckly = 0;
		private EInt m_SceneryID = 0;

		public TDItem()
		{

		}

		public void Reset()
		{

		}

		/// <summary>
		/// Only the key is cached; the text is looked up in TDLanguageTable on every call. The key
		/// is built on first use from m_Id as it stands then, so it must not be requested before
		/// ReadRow has set the id.
		/// </summary>
		private string m_NameKey;
		public string GetName()
		{
			if (string.IsNullOrEmpty(m_NameKey))
			{
				m_NameKey = string.Format("{0}{1}", "ITEM_", m_Id);
			}
			return TDLanguageTable.Get(m_NameKey);
		}

		private string m_DescribeKey;
		public string GetShortDescribe()
		{
			if (string.IsNullOrEmpty(m_DescribeKey))
			{
				m_DescribeKey = string.Format("{0}{1}", "SimpleDesc_", m_Id);
			}
			return TDLanguageTable.Get(m_DescribeKey);
		}

        /// <summary>
        /// Detail texts are numbered per item: the key is "ITEMDES_", the id, an underscore and
        /// index. It is rebuilt on every call, with nothing cached.
        /// </summary>
        public string GetItemDetailDesc(int index){
			return TDLanguageTable.Get(string.Format("{0}{1}_{2}", "ITEMDES_", m_Id, index));
		}

		/// <summary>
		/// Casts the raw column value with no range check, so a number that ItemType does not
		/// declare comes back as an undeclared enum value.
		/// </summary>
		public ItemType GetItemType()
		{
			return (ItemType)itemType;
		}

		public int id
		{
			get
			{
				return m_Id;
			}
		}

		public int itemType
		{
			get
			{
				return m_ItemType;
			}
		}

		public bool isInShop
		{
			get
			{
				return m_IsInShop;
			}
		}

		public bool isLottery
		{
			get
			{
				return m_IsLottery;
			}
		}

		public bool isConsume
		{
			get
			{
				return m_IsConsume;
			}
		}

		public string icon
		{
			get
			{
				return m_Icon;
			}
		}

		public int price
		{
			get
			{
				return m_Price;
			}
		}

		public int rare
		{
			get
			{
				return m_Rare;
			}
		}

		public int distance
		{
			get
			{
				return m_Distance;
			}
		}

		public int directionX
		{
			get
			{
				return m_DirectionX;
			}
		}

		public int directionY
		{
			get
			{
				return m_DirectionY;
			}
		}

		public int mount
		{
			get
			{
				return m_Mount;
			}
		}

		public int humanity
		{
			get
			{
				return m_Humanity;
			}
		}

		public int island
		{
			get
			{
				return m_Island;
			}
		}

		public int temperature
		{
			get
			{
				return m_Temperature;
			}
		}

		public bool isValuable
		{
			get
			{
				return m_IsValuable;
			}
		}

		public int luckly
		{
			get
			{
				return m_Luckly;
			}
		}

		public int sceneryID
		{
			get
			{
				return m_SceneryID;
			}
		}
		/// <summary>
		/// Reads the current row until MoreFieldOnRow returns -1. Each column position it returns
		/// is mapped through filedIndex to a field number from GetFieldHeadIndex. The case numbers
		/// here must match that map exactly, and a number with no case reads nothing.
		/// </summary>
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
					m_ItemType = dataR.ReadInt();
					break;
				case 2:
					m_IsInShop = dataR.ReadBool();
					break;
				case 3:
					m_IsLottery = dataR.ReadBool();
					break;
				case 4:
					m_IsConsume = dataR.ReadBool();
					break;
				case 5:
					m_Icon = dataR.ReadString();
					break;
				case 6:
					m_Price = dataR.ReadInt();
					break;
				case 7:
					m_Rare = dataR.ReadInt();
					break;
				case 8:
					m_Distance = dataR.ReadInt();
					break;
				case 9:
					m_DirectionX = dataR.ReadInt();
					break;
				case 10:
					m_DirectionY = dataR.ReadInt();
					break;
				case 11:
					m_Mount = dataR.ReadInt();
					break;
				case 12:
					m_Humanity = dataR.ReadInt();
					break;
				case 13:
					m_Island = dataR.ReadInt();
					break;
				case 14:
					m_Temperature = dataR.ReadInt();
					break;
				case 15:
					m_IsValuable = dataR.ReadBool();
					break;
				case 16:
					m_Luckly = dataR.ReadInt();
					break;
				case 17:
					m_SceneryID = dataR.ReadInt();
					break;
				default:
					break;
				}
			}
		}
		/// <summary>
		/// The numbers here are the switch cases in ReadRow, so renaming a header or renumbering an
		/// entry must be mirrored there. A fresh dictionary is built on each call, and the capacity
		/// of 18 equals the entry count.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, int> GetFieldHeadIndex()
		{
			System.Collections.Generic.Dictionary<string, int> fileNameIndexs = new System.Collections.Generic.Dictionary<string, int>(18);
			fileNameIndexs.Add("Id", 0);
			fileNameIndexs.Add("ItemType", 1);
			fileNameIndexs.Add("IsInShop", 2);
			fileNameIndexs.Add("IsLottery", 3);
			fileNameIndexs.Add("IsConsume", 4);
			fileNameIndexs.Add("Icon", 5);
			fileNameIndexs.Add("Price", 6);
			fileNameIndexs.Add("Rare", 7);
			fileNameIndexs.Add("Distance", 8);
			fileNameIndexs.Add("DirectionX", 9);
			fileNameIndexs.Add("DirectionY", 10);
			fileNameIndexs.Add("Mount", 11);
			fileNameIndexs.Add("Humanity", 12);
			fileNameIndexs.Add("Island", 13);
			fileNameIndexs.Add("Temperature", 14);
			fileNameIndexs.Add("IsValuable", 15);
			fileNameIndexs.Add("Luckly", 16);
			fileNameIndexs.Add("SceneryID", 17);
			return fileNameIndexs;
		}
	}
}
