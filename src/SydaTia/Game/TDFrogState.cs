/// Auto Generate, Don't Modify it

using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// One row of the frog state table: an id with a minimum and a maximum stay time in seconds,
    /// filled in by ReadRow.
    /// </summary>
    public class TDFrogState
    {
        public void Reset()
        {
        }

        public int id { get { return m_Id; } }
        public int minStayTimeSecond { get { return m_MinStayTimeSecond; } }
        public int maxStayTimeSecond { get { return m_MaxStayTimeSecond; } }

        /// <summary>
        /// All three stay 0 when their column is missing from the data.
        /// </summary>
        private EInt m_Id = 0;
        private EInt m_MinStayTimeSecond = 0;
        private EInt m_MaxStayTimeSecond = 0;

        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {

            int fieldName = 0;

            // Continues until MoreFieldOnRow returns -1, the end of the row.
            while ((fieldName = dataR.MoreFieldOnRow()) != -1)
            {
                // The column position maps to a property code from GetFieldHeadIndex; an unmatched
                // code assigns nothing.
                switch (filedIndex[fieldName])
                {
                    case 0: //PROP_ID
                        m_Id = dataR.ReadInt();
                        break;
                    case 1: //PROP_MIN_STAY_TIME_SECOND
                        m_MinStayTimeSecond = dataR.ReadInt();
                        break;
                    case 2: //PROP_MAX_STAY_TIME_SECOND
                        m_MaxStayTimeSecond = dataR.ReadInt();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Each name here must pair with the matching case in ReadRow, or the stay times land in
        /// the wrong field.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> fieldIndex = new Dictionary<string, int>(3);
            fieldIndex.Add("Id", 0);
            fieldIndex.Add("MinStayTimeSecond", 1);
            fieldIndex.Add("MaxStayTimeSecond", 2);
            return fieldIndex;
        }

    }//class_end
}//namespace_end
