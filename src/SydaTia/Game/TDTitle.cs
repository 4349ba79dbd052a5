/*
 * Is one title config row: an id, gold, distance and direction values, five attributes and a stay
 * time range in seconds. ReadRow fills the fields from a DataStreamReader through the column map
 * from GetFieldHeadIndex, and the getters expose them read-only. GetName and GetTitleDescribe turn
 * the id into language table keys.
 */
using System.Collections.Generic;
using Ixberex;


namespace SydaTia.Game
{   
    public class TDTitle
    {
        public TDTitle()
        {
        }
        
        /// <summary>
        /// Every field starts at 0 and keeps it when the stream has no matching column.
        /// </summary>
        private EInt m_Id = 0;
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
        
        public void Reset()
        {
        }
    
        /// <summary>
        /// The key is TITLE_ plus the id; id 3 gives TITLE_3. AchievementCompletePanel builds keys
        /// of the same shape from an achievement id.
        /// </summary>
        public string GetName()
        {
            return TDLanguageTable.Get(string.Format("TITLE_{0}", id));
        }

        /// <summary>
        /// The key is TITLE_DES_ plus the id; id 3 gives TITLE_DES_3.
        /// </summary>
        public string GetTitleDescribe()
        {
            return TDLanguageTable.Get(string.Format("TITLE_DES_{0}", id));
        }

        public int id
        {
            get { return m_Id; }
        }
        /// <summary>
        /// MinGold and MaxGold are read as separate columns, and nothing here checks that the
        /// minimum is not above the maximum.
        /// </summary>
        public int minGold
        {
            get { return m_MinGold; }
        }
        public int maxGold
        {
            get { return m_MaxGold; }
        }
        public int distance
        {
            get { return m_Distance; }
        }
        /// <summary>
        /// The two direction components are separate columns and are read independently.
        /// </summary>
        public int directionX
        {
            get { return m_DirectionX; }
        }
        public int directionY
        {
            get { return m_DirectionY; }
        }
        public int mount
        {
            get { return m_Mount; }
        }
        public int humanity
        {
            get { return m_Humanity; }
        }
        public int island
        {
            get { return m_Island; }
        }
        public int temperature
        {
            get { return m_Temperature; }
        }
        /// <summary>
        /// The stay time bounds are in seconds, as their names say, and their order is not checked
        /// here.
        /// </summary>
        public int minStayTimeSecond
        {
            get { return m_MinStayTimeSecond; }
        }
        public int maxStayTimeSecond
        {
            get { return m_MaxStayTimeSecond; }
        }
        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int _readFieldCount = 0;
            while (true)
            {
                // Yields the position of the next field on the row, or -1 when the row ends, which
                // stops the loop.
                _readFieldCount = dataR.MoreFieldOnRow();
                if (_readFieldCount == -1)
                {
                    break;
                }
                // The column position is translated through filedIndex to the numbers set in
                // GetFieldHeadIndex. Numbers with no case are skipped, so unknown columns do no
                // harm.
                switch (filedIndex[_readFieldCount])
                {
                    case 0:
                    {
                        m_Id = dataR.ReadInt();
                    }
                    break;   
                    case 1:
                    {
                        m_MinGold = dataR.ReadInt();
                    }
                    break;
                    case 2:
                    {
                        m_MaxGold = dataR.ReadInt();
                    }
                    break;
                    case 3:
                    {
                        m_Distance = dataR.ReadInt();
                    }
                    break;
                    case 4:
                    {
                        m_DirectionX = dataR.ReadInt();
                    }
                    break;
                    case 5:
                    {
                        m_DirectionY = dataR.ReadInt();
                    }
                    break;
                    case 6:
                    {
                        m_Mount = dataR.ReadInt();
                    }
                    break;
                    case 7:
                    {
                        m_Humanity = dataR.ReadInt();
                    }
                    break;
                    case 8:
                    {
                        m_Island = dataR.ReadInt();
                    }
                    break;
                    case 9:
                    {
                        m_Temperature = dataR.ReadInt();
                    }
                    break;
                    case 10:
                    {
                        m_MinStayTimeSecond = dataR.ReadInt();
                    }
                    break;
                    case 11:
                    {
                        m_MaxStayTimeSecond = dataR.ReadInt();
                    }
                    break;
                }
            }
        }
        
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            // The capacity of 12 equals the number of entries. Each value here must equal a case
            // number in ReadRow, from 0 Id to 11 MaxStayTimeSecond, or that column is never
            // stored.
            Dictionary<string, int> fieldIndex = new Dictionary<string, int>(12);
            fieldIndex.Add("Id", 0);
            fieldIndex.Add("MinGold", 1);
            fieldIndex.Add("MaxGold", 2);
            fieldIndex.Add("Distance", 3);
            fieldIndex.Add("DirectionX", 4);
            fieldIndex.Add("DirectionY", 5);
            fieldIndex.Add("Mount", 6);
            fieldIndex.Add("Humanity", 7);
            fieldIndex.Add("Island", 8);
            fieldIndex.Add("Temperature", 9);
            fieldIndex.Add("MinStayTimeSecond", 10);
            fieldIndex.Add("MaxStayTimeSecond", 11);
            return fieldIndex;
        }
    }
}
