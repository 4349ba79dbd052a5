/// Auto Generate, Don't Modify it

using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// One row of the frog message table: an id, a frog state value and an index that together
    /// select the message text.
    /// </summary>
    public class TDFrogMessage
    {
        public void Reset()
        {
        }


        /// <summary>
        /// The key is built from m_FrogState and m_IDIndex, not from the id. Two rows that share
        /// both values show the same text, and the id plays no part.
        /// </summary>
        public string GetMessage()
        {
            return TDLanguageTable.Get(string.Format("Message_{0}_{1}" ,m_FrogState ,m_IDIndex));
        }

        public int id { get { return m_Id; } }
        public int frogState { get { return m_FrogState; } }
        public int iDIndex { get { return m_IDIndex; } }

        /// <summary>
        /// All three stay 0 when their column is absent from the data.
        /// </summary>
        private EInt m_Id = 0;
        private EInt m_FrogState = 0;
        private EInt m_IDIndex = 0;

        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {

            int fieldName = 0;

            while ((fieldName = dataR.MoreFieldOnRow()) != -1)
            {
                // The column position maps to a property code; codes other than 0 to 2 assign
                // nothing.
                switch (filedIndex[fieldName])
                {
                    case 0: //PROP_ID
                        m_Id = dataR.ReadInt();
                        break;
                    case 1: //PROP_FROG_STATE
                        m_FrogState = dataR.ReadInt();
                        break;
                    case 2: //PROP_IDINDEX
                        m_IDIndex = dataR.ReadInt();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Header names mapped to the three codes ReadRow's switch handles.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> fieldIndex = new Dictionary<string, int>(3);
            fieldIndex.Add("Id", 0);
            fieldIndex.Add("FrogState", 1);
            fieldIndex.Add("IDIndex", 2);
            return fieldIndex;
        }

    }//class_end
}//namespace_end
