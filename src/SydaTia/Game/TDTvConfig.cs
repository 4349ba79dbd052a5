/*
 * Is one TV config row holding an id and a url string. ReadRow fills them from a DataStreamReader
 * through the column map from GetFieldHeadIndex.
 */
using System.Collections.Generic;
using Ixberex;


namespace SydaTia.Game
{   
    public class TDTvConfig
    {
        public TDTvConfig()
        {
        }
        
        /// <summary>
        /// Has no initialiser, so it stays null when the stream has no Url column, while the id
        /// defaults to 0.
        /// </summary>
        private string m_Url;
        private EInt m_Id = 0;
        
        public void Reset()
        {
        }
        
        public int id
        {
            get { return m_Id; }
        }
        public string url
        {
            get { return m_Url; }
        }
        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int _readFieldCount = 0;
            while (true)
            {
                // Returns -1 at the end of the row, which is the only exit from the loop.
                _readFieldCount = dataR.MoreFieldOnRow();
                if (_readFieldCount == -1)
                {
                    break;
                }
                // Case 0 reads an int and case 1 reads a string. The reader call must match the
                // column's type, and any other mapped number is ignored.
                switch (filedIndex[_readFieldCount])
                {
                    case 0:
                    {
                        m_Id = dataR.ReadInt();
                    }
                    break;   
                    case 1:
                    {
                        m_Url = dataR.ReadString();
                    }
                    break;
                }
            }
        }
        
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            // Capacity 2 equals the number of entries. The values must equal the ReadRow cases.
            Dictionary<string, int> fieldIndex = new Dictionary<string, int>(2);
            fieldIndex.Add("Id", 0);
            fieldIndex.Add("Url", 1);
            return fieldIndex;
        }
    }
}
