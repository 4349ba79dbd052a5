/*
 * Inspector debugging aid for the frog chat picker. Awake builds a vector engine over every chat
 * table row. In play mode, ticking m_Debug runs one query built from the inspector values and logs
 * the chosen chat.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
	public class ChatTargetTester : TMonoSingleton<ChatTargetTester>
	{
		[SerializeField]
		private float m_TouchCount;
		[SerializeField]
		private float m_FrogState1;
		[SerializeField]
		private float m_FrogState2;
		[SerializeField]
		private float m_FrogState3;
		[SerializeField]
		private float m_FrogState4;
		[SerializeField]
		private float m_FrogState5;
		[SerializeField]
		private float m_Mis;
		[SerializeField]
		private float[] m_WeightValue;
		[SerializeField]
		private bool m_Debug;
		[SerializeField]
		private bool m_Reset;

		private VectorEngine m_Engine;

		private void Awake()
		{
			m_Engine = new VectorEngine(TDFrogChat.PROP_DIMENSION, m_WeightValue);

			for(int i = 0; i < TDFrogChatTable.count; i++)
			{
				m_Engine.AddSourceData(TDFrogChatTable.dataList[i]);
			}
		}

		private void OnValidate()
		{
			// Outside play mode Awake has not built the engine, so there is nothing to query.
			if(m_Debug && m_Engine != null)
			{
				m_Engine.SetDimensionWeight(m_WeightValue);

				// Cleared at once so each tick of the box runs exactly one query.
				m_Debug = false;
				VectorData data = new VectorData(TDFrogChat.PROP_DIMENSION);
				data[0] = m_TouchCount;
				data[1] = m_FrogState1;
				data[2] = m_FrogState2;
				data[3] = m_FrogState3;
				data[4] = m_FrogState4;
				data[5] = m_FrogState5;
				// Dimension 6 gets a fresh RandomHelper.Range(0, 100) value on each query, so the
				// query vector differs between runs even when the inspector values are identical.
				data[6] = RandomHelper.Range(0, 100);

				IVectorData result = m_Engine.Query(data);
				TDFrogChat d = result as TDFrogChat;
				// After each query, the picked row's dimension 5 and the inspector touch count are
				// both incremented. m_Reset sets dimension 5 back to 0 across the whole table.
				d[5] ++;
				m_TouchCount ++;
				Log.i(":" + d.GetChat());
			}

			if(m_Reset)
			{
				m_Reset = false;
				for(int i = 0; i < TDFrogChatTable.count; i++)
				{
					TDFrogChatTable.dataList[i][5] = 0;
				}
			}
		}
	}
}
