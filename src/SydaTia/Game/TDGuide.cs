/*
 * Holds one guide-step row from the table stream. ReadRow fills the fields by the column map built
 * from GetFieldHeadIndex, and the two param getters hand the '|'-joined parameter strings out as
 * arrays.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// One step of a guide. Steps with the same GuideID form one guide, in file order. Trigger and
    /// Command are class names in this namespace (Trigger may be empty: the step starts at once);
    /// their params are '|'-separated strings, e.g. "GUIDE_TIPS_1|true|0,120,0".
    /// </summary>
    public class TDGuide
    {
        /// <summary>
        /// Fields whose column is absent from the file keep these defaults, so a row with no Id
        /// column gets id 0.
        /// </summary>
        private EInt m_Id = 0;
        private EInt m_GuideID = 0;
        private string m_Trigger;
        private string m_TriggerParam;
        private string m_Command;
        private string m_CommandParam;

        public int id
        {
            get { return m_Id; }
        }

        public int guideID
        {
            get { return m_GuideID; }
        }

        public string trigger
        {
            get { return m_Trigger; }
        }

        public string command
        {
            get { return m_Command; }
        }

        /// <summary>
        /// Each call splits again and returns a new array; the items stay strings, e.g.
        /// "GUIDE_TIPS_1|true|0,120,0" gives "GUIDE_TIPS_1", "true" and "0,120,0", with no
        /// conversion to bool or numbers.
        /// </summary>
        public object[] GetTriggerParam()
        {
            return SplitParam(m_TriggerParam);
        }

        public object[] GetCommandParam()
        {
            return SplitParam(m_CommandParam);
        }

        private static object[] SplitParam(string param)
        {
            // Without this check an empty string would split into one empty item rather than none.
            if (string.IsNullOrEmpty(param))
            {
                return new object[0];
            }
            // The string[] is returned as object[] through array covariance, so storing a
            // non-string item into it throws ArrayTypeMismatchException.
            return param.Split('|');
        }

        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int field = 0;
            // MoreFieldOnRow gives -1 at the end of the row; any other value is a file column, and
            // filedIndex maps it to the case number below.
            while ((field = dataR.MoreFieldOnRow()) != -1)
            {
                switch (filedIndex[field])
                {
                    case 0:
                        m_Id = dataR.ReadInt();
                        break;
                    case 1:
                        m_GuideID = dataR.ReadInt();
                        break;
                    case 2:
                        m_Trigger = dataR.ReadString();
                        break;
                    case 3:
                        m_TriggerParam = dataR.ReadString();
                        break;
                    case 4:
                        m_Command = dataR.ReadString();
                        break;
                    case 5:
                        m_CommandParam = dataR.ReadString();
                        break;
                    // A column whose mapped number has no case is not read by this method.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// These numbers are the case labels ReadRow switches on, so adding a column means changing
        /// both together.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> ret = new Dictionary<string, int>(6);
            ret.Add("Id", 0);
            ret.Add("GuideID", 1);
            ret.Add("Trigger", 2);
            ret.Add("TriggerParam", 3);
            ret.Add("Command", 4);
            ret.Add("CommandParam", 5);
            return ret;
        }
    }
}
