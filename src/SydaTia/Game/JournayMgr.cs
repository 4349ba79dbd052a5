/*
 * Loads the journey record, enables auto-save, and owns the recorder that JournayInfo and
 * SceneryInfo mark dirty.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
	public class JournayMgr :
		DataClassHandler<JournayInfo>
	{
		public static DataDirtyRecorder dataDirtyRecorder = new DataDirtyRecorder();

		public JournayMgr()
		{
			Load();
			EnableAutoSave();
		}
	}
}
