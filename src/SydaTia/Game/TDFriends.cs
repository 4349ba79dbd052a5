/*
 * Holds one friend table row: an id, a mail icon name, sprite animation settings (frame count,
 * sprite sheet name, first frame, playback speed) and a sprite data string. ReadRow fills these
 * from a data stream using the column mapping built from GetFieldHeadIndex. GetFriendName resolves
 * the display name from either the player's frog data or the language table. Reset leaves every
 * field unchanged.
 */
using UnityEngine;
using System.Collections.Generic;
using Ixberex;



namespace SydaTia.Game
{
	public class TDFriends 
	{
		//Id
		private EInt m_Id = 0;
		//邮件标志
		private string m_MailIcon;
		//帧数
		private EInt m_FrameCount = 0;
		//精灵图名字
		private string m_SpritesName;
		//动画开始帧
		private EInt m_FirstFrame = 0;
		//帧播放速度
		private EInt m_AnimSpeed = 0;
		//SpriteData
		private string m_SpriteData;


		public TDFriends ()
		{
			
		}

		public void Reset()
		{
		}

		public string GetFriendName()
		{
			// Id 1 takes its name from the FrogInfo data rather than the language table; any other
			// id builds a key such as "FriendName_3" for id 3 and looks it up.
			if (m_Id == 1)
				return DataClassHandler<FrogInfo>.data.GetFrogName();
			else
				return TDLanguageTable.Get(string.Format("FriendName_{0}",m_Id));
		}

        public int id
        {
            get { return m_Id; }
        }

        public string mailIcon
        {
            get { return m_MailIcon; }
        }

        public int frameCount
        {
            get { return m_FrameCount; }
        }

        public string spritesName
        {
            get { return m_SpritesName; }
        }

        public int firstFrame
        {
            get { return m_FirstFrame; }
        }

        public int animSpeed
        {
            get { return m_AnimSpeed; }
        }

        public string spriteData
        {
            get { return m_SpriteData; }
        }



		/// <summary>
		/// Reads fields until MoreFieldOnRow returns -1, each column routed through filedIndex to
		/// the matching member; a column missing from the row leaves its member at its previous
		/// value.
		/// </summary>
		public void ReadRow(DataStreamReader dataR, int[] filedIndex)
		{
			int field = 0;

			while(true)
			{
				field = dataR.MoreFieldOnRow();

				if (field == -1)
				{
					break;
				}

				switch(filedIndex[field])
				{
				case 0:
					m_Id = dataR.ReadInt();
					break;
				case 1:
					m_MailIcon = dataR.ReadString();
					break;
				case 2:
					m_FrameCount = dataR.ReadInt();
					break;
				case 3:
					m_SpritesName = dataR.ReadString();
					break;
				case 4:
					m_FirstFrame = dataR.ReadInt();
					break;
				case 5:
					m_AnimSpeed = dataR.ReadInt();
					break;
				case 6:
					m_SpriteData = dataR.ReadString();
					break;
				default:
				break;
				}
			}
		}

		/// <summary>
		/// Maps each column header to the case number ReadRow switches on, so the header names here
		/// must match the table file exactly.
		/// </summary>
		public static Dictionary<string,int> GetFieldHeadIndex()
		{
			Dictionary<string,int> ret = new Dictionary<string, int> (7);
			ret.Add("Id",0);
			ret.Add("MailIcon",1);
			ret.Add("FrameCount",2);
			ret.Add("SpritesName",3);
			ret.Add("FirstFrame",4);
			ret.Add("AnimSpeed",5);
			ret.Add("SpriteData",6);
			return ret;
		}
	}
}
