/*
 * Builds a weighted VectorEngine for chat selection. Awake packs the seven inspector weights into
 * an array of length TDFrogChat.PROP_DIMENSION and creates the engine. InitEngine later feeds it
 * every row of TDFrogChatTable. InitEngine needs Awake to have run first, since m_Engine stays
 * null until then.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class FrogChatEngine : TMonoSingleton<FrogChatEngine>
    {
        [SerializeField]
        private float m_TouchCountWeight = 1;
        [SerializeField]
        private float m_FrogState1Weight = 1;
        [SerializeField]
        private float m_FrogState2Weight = 1;
        [SerializeField]
        private float m_FrogState3Weight = 1;
        [SerializeField]
        private float m_FrogState4Weight = 1;
        [SerializeField]
        private float m_FrogState5Weight = 1;
        [SerializeField]
        private float m_MisWeight = 1;
        private VectorEngine m_Engine;
        public VectorEngine engine
        {
            get
            {
                return m_Engine;
            }
        }
        public new void Awake()
        {
            // Slots 0 to 6 are filled below in a fixed order; any further slots keep weight 0.
            var weights = new float[TDFrogChat.PROP_DIMENSION];
            weights[0] = m_TouchCountWeight;
            weights[1] = m_FrogState1Weight;
            weights[2] = m_FrogState2Weight;
            weights[3] = m_FrogState3Weight;
            weights[4] = m_FrogState4Weight;
            weights[5] = m_FrogState5Weight;
            weights[6] = m_MisWeight;
            m_Engine = new VectorEngine(TDFrogChat.PROP_DIMENSION, weights);
        }
        public void InitEngine()
        {
            for (var i = 0; i < TDFrogChatTable.count; ++i)
            {
                m_Engine.AddSourceData(TDFrogChatTable.dataList[i]);
            }
        }
    }
}
