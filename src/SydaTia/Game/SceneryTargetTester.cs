/*
 * Inspector debugging aid for scenery selection. Ticking m_Debug runs one query from the inspector
 * values, logs the chosen scenery and dumps the engine's result. m_Reset zeroes dimension 7 on
 * every scenery row.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
	public class SceneryTargetTester: TMonoSingleton<SceneryTargetTester>
	{
		[SerializeField]
		private float m_Distance;
		[SerializeField]
		private float m_SpecialPropID;
		[SerializeField]
		private float m_DirectionX;
		[SerializeField]
		private float m_DirectionY;
		[SerializeField]
		private float m_Mount;
		[SerializeField]
		private float m_Humanity;
		[SerializeField]
		private float m_Island;
		[SerializeField]
		private float m_Temperature;
		[SerializeField]
		private bool m_Debug;
		[SerializeField]
		private bool m_Reset;

		private void OnValidate()
		{
			if(m_Debug)
			{
				m_Debug = false;
				VectorData data = new VectorData(8);
				data[0] = m_Distance;
				data[3] = m_Mount;
				data[4] = m_Humanity;
				data[5] = m_Island;
				data[7] = 0;

				TDScenery d = ScenerySelectEngine.S.Query(data);

				// The chosen row's dimension 7 is incremented after each pick, and the reset loop
				// sets it back to 0.
				d[7] ++;

				Log.i("#Select:" + d.GetName());
				ScenerySelectEngine.S.DumpResult();
			}

			if(m_Reset)
			{
				m_Reset = false;
				for(int i = 0; i < TDSceneryTable.count; i++)
				{
					TDSceneryTable.dataList[i][7] = 0;
				}
			}
		}
	}
}
