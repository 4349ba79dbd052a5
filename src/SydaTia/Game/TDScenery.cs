/*
 * Holds one row of the "scenery" table and doubles as an eight-value vector built from its numeric
 * fields. ReadRow fills the fields, Reset then copies seven of them into the vector and zeroes the
 * last slot, and SetTravelTime later writes that slot. TDLetterTable.InitLetterTable adds letters
 * through AddLetter, and GetLetterList and GetRandomLetters read them back. sortScore is a plain
 * settable value that ResetSortScore puts back to 0.
 */
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
	/// <summary>
	/// One row of the "scenery" table. It also serves as a VectorData of PROP_DIMENSION values, and
	/// it holds the letters InitLetterTable assigns to it.
	/// </summary>
	public class TDScenery : VectorData
	{
		/// <summary>
		/// Stays null until the first AddLetter, so GetLetterList returns null for a scenery
		/// without letters.
		/// </summary>
		protected List<TDLetter> m_Letters;

		protected int m_SortScore;

		private EInt m_Id = 0;
		private EInt m_WorldPositionX = 0;
		private EInt m_WorldPositionY = 0;
		private EInt m_SpecialtyID1 = 0;
		private EInt m_SpecialtyID2 = 0;
		private EInt m_MinGold = 0;
		private EInt m_MaxGold = 0;
		private EInt m_Distance = 0;
		private EInt m_DirectionX = 0;
		private EInt m_DirectionY = 0;
		private EInt m_Mount = 0;
		private EInt m_Humanity = 0;
		private EInt m_Island = 0;
		private EInt m_Temperature = 0;
		private EInt m_MinStayTimeSecond = 0;
		private EInt m_MaxStayTimeSecond = 0;
		private EInt m_Collection = 0;

        /// <summary>
        /// vectorDimension returns this value and Reset writes slots 0 to 7, so the two must stay
        /// in step.
        /// </summary>
        static public int PROP_DIMENSION = 8;

		public TDScenery()
		{

		}

		/// <summary>
		/// Must run after ReadRow, since it copies whatever the fields hold when called. Slot 7 is
		/// zeroed here and set only by SetTravelTime.
		/// </summary>
		public void Reset()
		{
			m_VectorRawData[0] = m_Distance;
			m_VectorRawData[1] = m_DirectionX;
			m_VectorRawData[2] = m_DirectionY;
			m_VectorRawData[3] = m_Mount;
			m_VectorRawData[4] = m_Humanity;
			m_VectorRawData[5] = m_Island;
			m_VectorRawData[6] = m_Temperature;
			m_VectorRawData[7] = 0;
		}

		public void SetTravelTime(int time){
			m_VectorRawData[7] = time;
		}

		public override int vectorDimension
		{
			get
			{
				return PROP_DIMENSION;
			}
		}

        public int sortScore
        {
            get { return m_SortScore; }
            set { m_SortScore = value; }
        }

        public void ResetSortScore()
        {
            m_SortScore = 0;
        }

        public string GetName()
        {
            return TDLanguageTable.Get(string.Format("{0}{1}", "SCENERY_", m_Id));
        }

        /// <summary>
        /// Uses the "LetterDescr_" prefix, the same one TDLetter.GetDescription uses for its keys.
        /// </summary>
        public string GetDescribe(){
            return TDLanguageTable.Get(string.Format("{0}{1}", "LetterDescr_", m_Id));
        }

        public void AddLetter(TDLetter data)
        {
            if (m_Letters == null)
                m_Letters = new List<TDLetter>();

            m_Letters.Add(data);

        }

        public List<TDLetter> GetLetterList()
        {
            return m_Letters;
        }

        /// <summary>
        /// Shuffles m_Letters in place and then returns the first count entries, so the stored list
        /// order changes on every call. count is drawn with RandomHelper.Range from 1 up to the
        /// list count; a scenery with no letters returns none.
        /// </summary>
        public TDLetter[] GetRandomLetters()
        {
            if (m_Letters == null)
                return new TDLetter[0];

            // The count is drawn before the shuffle and fixes how many letters the returned array
            // holds.
            int count = RandomHelper.Range(1, m_Letters.Count + 1);

            TDLetter[] all = new TDLetter[count];
       
            // Walks the list from the front and swaps each position x with a position y drawn by
            // RandomHelper.Range(x, l), leaving the entry in place when y equals x.
            for(int l = m_Letters.Count, x = 0;x < l;x++)
            {
                //交换
                int y = RandomHelper.Range(x, l);

                if (y == x)
                    continue;

                var t = m_Letters[y];
                m_Letters[y] = m_Letters[x];
                m_Letters[x] = t;
            }

            // Copies the first count entries of the reordered list. The returned array is new, but
            // its letters are the same objects held by the letter table.
            for (int e = 0;e < count;e++)
            {
                all[e] = m_Letters[e];
            }

            return all;
        }

		public int id
		{
			get
			{
				return m_Id;
			}
		}

		public int worldPositionX
		{
			get
			{
				return m_WorldPositionX;
			}
		}

		public int worldPositionY
		{
			get
			{
				return m_WorldPositionY;
			}
		}

		public int specialtyID1
		{
			get
			{
				return m_SpecialtyID1;
			}
		}

		public int specialtyID2
		{
			get
			{
				return m_SpecialtyID2;
			}
		}

		public int minGold
		{
			get
			{
				return m_MinGold;
			}
		}

		public int maxGold
		{
			get
			{
				return m_MaxGold;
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

		public int minStayTimeSecond
		{
			get
			{
				return m_MinStayTimeSecond;
			}
		}

		public int maxStayTimeSecond
		{
			get
			{
				return m_MaxStayTimeSecond;
			}
		}

		public int collection
		{
			get
			{
				return m_Collection;
			}
		}
		/// <summary>
		/// Uses the same header-index scheme as the other row classes: each column position from
		/// MoreFieldOnRow is mapped through filedIndex to one of the case numbers listed by
		/// GetFieldHeadIndex, and numbers with no case read nothing.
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
					m_WorldPositionX = dataR.ReadInt();
					break;
				case 2:
					m_WorldPositionY = dataR.ReadInt();
					break;
				case 3:
					m_SpecialtyID1 = dataR.ReadInt();
					break;
				case 4:
					m_SpecialtyID2 = dataR.ReadInt();
					break;
				case 5:
					m_MinGold = dataR.ReadInt();
					break;
				case 6:
					m_MaxGold = dataR.ReadInt();
					break;
				case 7:
					m_Distance = dataR.ReadInt();
					break;
				case 8:
					m_DirectionX = dataR.ReadInt();
					break;
				case 9:
					m_DirectionY = dataR.ReadInt();
					break;
				case 10:
					m_Mount = dataR.ReadInt();
					break;
				case 11:
					m_Humanity = dataR.ReadInt();
					break;
				case 12:
					m_Island = dataR.ReadInt();
					break;
				case 13:
					m_Temperature = dataR.ReadInt();
					break;
				case 14:
					m_MinStayTimeSecond = dataR.ReadInt();
					break;
				case 15:
					m_MaxStayTimeSecond = dataR.ReadInt();
					break;
				case 16:
					m_Collection = dataR.ReadInt();
					break;
				default:
					break;
				}
			}
		}
		/// <summary>
		/// The capacity of 17 equals the entry count. The numbers here are the ReadRow cases, not
		/// the vector slots that Reset fills.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, int> GetFieldHeadIndex()
		{
			System.Collections.Generic.Dictionary<string, int> fileNameIndexs = new System.Collections.Generic.Dictionary<string, int>(17);
			fileNameIndexs.Add("Id", 0);
			fileNameIndexs.Add("WorldPositionX", 1);
			fileNameIndexs.Add("WorldPositionY", 2);
			fileNameIndexs.Add("SpecialtyID1", 3);
			fileNameIndexs.Add("SpecialtyID2", 4);
			fileNameIndexs.Add("MinGold", 5);
			fileNameIndexs.Add("MaxGold", 6);
			fileNameIndexs.Add("Distance", 7);
			fileNameIndexs.Add("DirectionX", 8);
			fileNameIndexs.Add("DirectionY", 9);
			fileNameIndexs.Add("Mount", 10);
			fileNameIndexs.Add("Humanity", 11);
			fileNameIndexs.Add("Island", 12);
			fileNameIndexs.Add("Temperature", 13);
			fileNameIndexs.Add("MinStayTimeSecond", 14);
			fileNameIndexs.Add("MaxStayTimeSecond", 15);
			fileNameIndexs.Add("Collection", 16);
			return fileNameIndexs;
		}
	}
}
