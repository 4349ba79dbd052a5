/// Auto Generate, Don't Modify it

using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// One row of the frog chat table, also exposed as a VectorData of seven values: touch count,
    /// the five frog state columns and mis, in that order. The id stays out of the vector and is
    /// used only to build the chat text key.
    /// </summary>
    public class TDFrogChat : VectorData
    {
        /// <summary>
        /// Copies the row values into the base vector at slots 0 to 6. It must run after ReadRow,
        /// or it copies the initial zeros. The base's raw array needs at least seven slots for
        /// these writes.
        /// </summary>
        public void Reset()
        {
            m_VectorRawData[0] = m_TouchCount;
            m_VectorRawData[1] = m_FrogState1;
            m_VectorRawData[2] = m_FrogState2;
            m_VectorRawData[3] = m_FrogState3;
            m_VectorRawData[4] = m_FrogState4;
            m_VectorRawData[5] = m_FrogState5;
            m_VectorRawData[6] = m_Mis;
        }

        /// <summary>
        /// Reports PROP_DIMENSION, which matches the seven slots Reset fills; changing either one
        /// alone puts the two out of step.
        /// </summary>
        public override int vectorDimension
        {
            get
            {
                return PROP_DIMENSION;
            }
        }

        public string GetChat()
        {
            // The language key is FROG_CHAT_ followed by m_Id, so it depends on the id alone and
            // each chat row needs its own entry in the language table.
            return TDLanguageTable.Get(string.Format("FROG_CHAT_{0}", m_Id));
        }

        public int id { get { return m_Id; } }
        public int touchCount { get { return m_TouchCount; } }
        public int frogState1 { get { return m_FrogState1; } }
        public int frogState2 { get { return m_FrogState2; } }
        public int frogState3 { get { return m_FrogState3; } }
        public int frogState4 { get { return m_FrogState4; } }
        public int frogState5 { get { return m_FrogState5; } }
        public int mis { get { return m_Mis; } }

        /// <summary>
        /// Every field starts at 0, so a column absent from the data reads as 0 both here and in
        /// the vector.
        /// </summary>
        private EInt m_Id = 0;
        private EInt m_TouchCount = 0;
        private EInt m_FrogState1 = 0;
        private EInt m_FrogState2 = 0;
        private EInt m_FrogState3 = 0;
        private EInt m_FrogState4 = 0;
        private EInt m_FrogState5 = 0;
        private EInt m_Mis = 0;

        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {

            int fieldName = 0;

            // Reads fields until MoreFieldOnRow reports -1 for the end of the row.
            while ((fieldName = dataR.MoreFieldOnRow()) != -1)
            {
                // The header map turns the column position into a property code; a code with no
                // case assigns nothing.
                switch (filedIndex[fieldName])
                {
                    case 0: //PROP_ID
                        m_Id = dataR.ReadInt();
                        break;
                    case 1: //PROP_TOUCH_COUNT
                        m_TouchCount = dataR.ReadInt();
                        break;
                    case 2: //PROP_FROG_STATE1
                        m_FrogState1 = dataR.ReadInt();
                        break;
                    case 3: //PROP_FROG_STATE2
                        m_FrogState2 = dataR.ReadInt();
                        break;
                    case 4: //PROP_FROG_STATE3
                        m_FrogState3 = dataR.ReadInt();
                        break;
                    case 5: //PROP_FROG_STATE4
                        m_FrogState4 = dataR.ReadInt();
                        break;
                    case 6: //PROP_FROG_STATE5
                        m_FrogState5 = dataR.ReadInt();
                        break;
                    case 7: //PROP_MIS
                        m_Mis = dataR.ReadInt();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Eight header names map to codes 0 to 7. These codes are not vector slots: TouchCount is
        /// code 1 but slot 0, because Id has a code and no slot.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> fieldIndex = new Dictionary<string, int>(8);
            fieldIndex.Add("Id", 0);
            fieldIndex.Add("TouchCount", 1);
            fieldIndex.Add("FrogState1", 2);
            fieldIndex.Add("FrogState2", 3);
            fieldIndex.Add("FrogState3", 4);
            fieldIndex.Add("FrogState4", 5);
            fieldIndex.Add("FrogState5", 6);
            fieldIndex.Add("Mis", 7);
            return fieldIndex;
        }

        /// <summary>
        /// Seven, not eight: all the columns except the id.
        /// </summary>
        public static int PROP_DIMENSION = 7;
    }//class_end
}//namespace_end
