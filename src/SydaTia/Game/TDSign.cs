/*
 * Is one row of the sign config: an id, a gold count and an item id. ReadRow fills the fields from
 * a DataStreamReader, using the column map built from GetFieldHeadIndex, and the values are
 * read-only afterwards.
 */
using System.Collections.Generic;
using Ixberex;


namespace SydaTia.Game
{   
    public class TDSign
    {
        public TDSign()
        {
        }
        
        private EInt m_Id = 0;
        private EInt m_GoldCount = 0;
        private EInt m_ItemID = 0;
        
        public void Reset()
        {
        }
        
        public int id
        {
            get { return m_Id; }
        }
        public int goldCount
        {
            get { return m_GoldCount; }
        }
        public int itemID
        {
            get { return m_ItemID; }
        }
        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int _readFieldCount = 0;
            while (true)
            {
                // Returns -1 once the row has no more fields, which ends the loop. Any other value
                // indexes the column map.
                _readFieldCount = dataR.MoreFieldOnRow();
                if (_readFieldCount == -1)
                {
                    break;
                }
                // The case numbers must match the values in GetFieldHeadIndex. A column mapped to
                // any other number is skipped, and a field with no column keeps 0.
                switch (filedIndex[_readFieldCount])
                {
                    case 0:
                    {
                        m_Id = dataR.ReadInt();
                    }
                    break;   
                    case 1:
                    {
                        m_GoldCount = dataR.ReadInt();
                    }
                    break;
                    case 2:
                    {
                        m_ItemID = dataR.ReadInt();
                    }
                    break;
                }
            }
        }
        
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            // Header names are matched as written. Renaming a column here without changing the
            // switch cases would leave the field unread.
            Dictionary<string, int> fieldIndex = new Dictionary<string, int>(3);
            fieldIndex.Add("Id", 0);
            fieldIndex.Add("GoldCount", 1);
            fieldIndex.Add("ItemID", 2);
            return fieldIndex;
        }
    }
}
