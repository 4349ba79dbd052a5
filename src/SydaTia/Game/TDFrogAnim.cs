/// Auto Generate, Don't Modify it

using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// One row of the frog animation table: a sprite name, first frame, frame count and speed tied
    /// to a frog state value, all filled in by ReadRow.
    /// </summary>
    public class TDFrogAnim
    {
        /// <summary>
        /// Empty for this table; the table parser still calls it after each row is stored.
        /// </summary>
        public void Reset()
        {
        }

        public int id { get { return m_Id; } }
        public int frogState { get { return m_FrogState; } }
        public int frameCount { get { return m_FrameCount; } }
        public string spritesName { get { return m_SpritesName; } }
        public int firstFrame { get { return m_FirstFrame; } }
        public int animSpeed { get { return m_AnimSpeed; } }

        private string m_SpritesName;
        /// <summary>
        /// The numeric fields start at 0, so a column absent from the data leaves its value at 0,
        /// while m_SpritesName stays null.
        /// </summary>
        private EInt m_Id = 0;
        private EInt m_FrogState = 0;
        private EInt m_FrameCount = 0;
        private EInt m_FirstFrame = 0;
        private EInt m_AnimSpeed = 0;

        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int fieldName = 0;

            // MoreFieldOnRow gives the next column position on the current row and -1 once there
            // are no more, which ends the loop.
            while ((fieldName = dataR.MoreFieldOnRow()) != -1)
            {
                // filedIndex turns the column position into the property code set up in
                // GetFieldHeadIndex; a code with no case assigns nothing.
                switch (filedIndex[fieldName])
                {
                    case 0: //PROP_ID
                        m_Id = dataR.ReadInt();
                        break;
                    case 1: //PROP_FROG_STATE
                        m_FrogState = dataR.ReadInt();
                        break;
                    case 2: //PROP_FRAME_COUNT
                        m_FrameCount = dataR.ReadInt();
                        break;
                    case 3: //PROP_SPRITES_NAME
                        m_SpritesName = dataR.ReadString();
                        break;
                    case 4: //PROP_FIRST_FRAME
                        m_FirstFrame = dataR.ReadInt();
                        break;
                    case 5: //PROP_ANIM_SPEED
                        m_AnimSpeed = dataR.ReadInt();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Maps each header name to a property code. Every code here must match a case in ReadRow,
        /// or that column lands in the wrong field or in none. A new dictionary is built on each
        /// call.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> fieldIndex = new Dictionary<string, int>(6);
            fieldIndex.Add("Id", 0);
            fieldIndex.Add("FrogState", 1);
            fieldIndex.Add("FrameCount", 2);
            fieldIndex.Add("SpritesName", 3);
            fieldIndex.Add("FirstFrame", 4);
            fieldIndex.Add("AnimSpeed", 5);
            return fieldIndex;
        }

    }//class_end
}//namespace_end
