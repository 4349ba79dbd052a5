/// Auto Generate, Don't Modify it

using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// One row of the frog country table: an id and a name string, filled in by ReadRow.
    /// </summary>
    public class TDFrogCountry
    {
        public void Reset()
        {
        }

        public int id { get { return m_Id; } }
        public string name { get { return m_Name; } }

        /// <summary>
        /// Stays null if the data has no Name column, and m_Id stays 0 without an Id column.
        /// </summary>
        private string m_Name;
        private EInt m_Id = 0;

        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int fieldName = 0;

            while ((fieldName = dataR.MoreFieldOnRow()) != -1)
            {
                // Codes come from GetFieldHeadIndex; any other code assigns nothing.
                switch (filedIndex[fieldName])
                {
                    case 0: //PROP_ID
                        m_Id = dataR.ReadInt();
                        break;
                    case 1: //PROP_NAME
                        m_Name = dataR.ReadString();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Two header names mapped to the codes 0 and 1 that ReadRow's switch expects.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> fieldIndex = new Dictionary<string, int>(2);
            fieldIndex.Add("Id", 0);
            fieldIndex.Add("Name", 1);
            return fieldIndex;
        }

    }//class_end
}//namespace_end
