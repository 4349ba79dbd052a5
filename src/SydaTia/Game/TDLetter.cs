/*
 * Holds one row of the "letter" table and builds the language keys for its texts. ReadRow fills
 * the fields through the shared header-index scheme. TDLetterTable.InitLetterTable later hands
 * each letter to the scenery named by its scenery value. Description and notes are looked up in
 * TDLanguageTable on each call rather than stored.
 */
using Ixberex;

namespace SydaTia.Game
{
	public class TDLetter
	{
		private EInt m_Id = 0;
		private string m_Texture;
		private string m_LeftPos;
		private string m_RightPos;
		private string m_FriendPos;
		private string m_FrogPos;
		private EInt m_Scenery = 0;
		private EInt m_Friend = 0;
		private string m_Note;

		public TDLetter()
		{

		}

		public void Reset()
		{

		}

		public string GetDescription(){
			return TDLanguageTable.Get(string.Format("{0}{1}", "LetterDescr_", id));
		}

		/// <summary>
		/// Reads the note from the language table under "FROG_NOTE_" plus the id, for example
		/// "FROG_NOTE_7" for id 7. The m_Note column that ReadRow fills is not used here.
		/// </summary>
		public string GetNote()
		{
			return TDLanguageTable.Get(string.Format("{0}{1}", "FROG_NOTE_", id));
		}

		/// <summary>
		/// Makes two lookups: the friend's name comes from "PlayMate_NAME_" plus FriendID, and it
		/// is passed as the argument of the "FROGWITHFRI_NOTE_" text for this letter's id. The
		/// caller supplies the friend id; this row's friend column is not read.
		/// </summary>
		public string GetNoteWithFriend(int FriendID)
		{
			return TDLanguageTable.GetFormat(string.Format("{0}{1}", "FROGWITHFRI_NOTE_", id), TDLanguageTable.Get(string.Format("{0}{1}", "PlayMate_NAME_", FriendID)));
		}

		public int id
		{
			get
			{
				return m_Id;
			}
		}

		public string texture
		{
			get
			{
				return m_Texture;
			}
		}

		public string leftPos
		{
			get
			{
				return m_LeftPos;
			}
		}

		public string rightPos
		{
			get
			{
				return m_RightPos;
			}
		}

		public string friendPos
		{
			get
			{
				return m_FriendPos;
			}
		}

		public string frogPos
		{
			get
			{
				return m_FrogPos;
			}
		}

		public int scenery
		{
			get
			{
				return m_Scenery;
			}
		}

		public int friend
		{
			get
			{
				return m_Friend;
			}
		}

		public string note
		{
			get
			{
				return m_Note;
			}
		}
		public void ReadRow(DataStreamReader dataR, int[] filedIndex)
		{
			int rowFiledIndex = 0;
			while (true)
			{
				rowFiledIndex = dataR.MoreFieldOnRow();
				if (rowFiledIndex == -1)
				{
					break;
				}
				switch (filedIndex[rowFiledIndex])
				{
				case 0:
					m_Id = dataR.ReadInt();
					break;
				case 1:
					m_Texture = dataR.ReadString();
					break;
				case 2:
					m_LeftPos = dataR.ReadString();
					break;
				case 3:
					m_RightPos = dataR.ReadString();
					break;
				case 4:
					m_FriendPos = dataR.ReadString();
					break;
				case 5:
					m_FrogPos = dataR.ReadString();
					break;
				case 6:
					m_Scenery = dataR.ReadInt();
					break;
				case 7:
					m_Friend = dataR.ReadInt();
					break;
				case 8:
					m_Note = dataR.ReadString();
					break;
				default:
					break;
				}
			}
		}
		public static System.Collections.Generic.Dictionary<string, int> GetFieldHeadIndex()
		{
			System.Collections.Generic.Dictionary<string, int> fileNameIndexs = new System.Collections.Generic.Dictionary<string, int>(9);
			fileNameIndexs.Add("Id", 0);
			fileNameIndexs.Add("Texture", 1);
			fileNameIndexs.Add("LeftPos", 2);
			fileNameIndexs.Add("RightPos", 3);
			fileNameIndexs.Add("FriendPos", 4);
			fileNameIndexs.Add("FrogPos", 5);
			fileNameIndexs.Add("Scenery", 6);
			fileNameIndexs.Add("Friend", 7);
			fileNameIndexs.Add("Note", 8);
			return fileNameIndexs;
		}
	}
}
