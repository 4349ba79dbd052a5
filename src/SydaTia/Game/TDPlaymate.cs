/// Auto Generate, Don't Modify it

using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// One row of the playmate table: an id and an icon string, filled in by ReadRow.
    /// </summary>
    public class TDPlaymate
    {
        public void Reset()
        {
        }

        public int id { get { return m_Id; } }
        public string icon { get { return m_Icon; } }

        /// <summary>
        /// Stays null if the data has no Icon column, and m_Id stays 0 without an Id column.
        /// </summary>
        private string m_Icon;
        private EInt m_Id = 0;

        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int fieldName = 0;

            while ((fieldName = dataR.MoreFieldOnRow()) != -1)
            {
                // The column position maps to a property code; codes other than 0 and 1 assign
                // nothing.
                switch (filedIndex[fieldName])
                {
                    case 0: //PROP_ID
                        m_Id = dataR.ReadInt();
                        break;
                    case 1: //PROP_ICON
                        m_Icon = dataR.ReadString();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Two header names mapped to the codes ReadRow's switch expects.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> fieldIndex = new Dictionary<string, int>(2);
            fieldIndex.Add("Id", 0);
            fieldIndex.Add("Icon", 1);
            return fieldIndex;
        }

    }//class_end
}//namespace_end
