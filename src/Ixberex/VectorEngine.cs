using System.Collections.Generic;
using System.Linq;

namespace Ixberex
{
    /// <summary>
    /// Weighted nearest-vector choice. The distance of a row to a target is the sum over the
    /// dimensions of weight * difference².
    /// </summary>
    public class VectorEngine
    {
        private int m_Dimension;
        private float[] m_Weights;
        private List<IVectorData> m_Source = new List<IVectorData>();
        private List<IVectorData> m_Sorted = new List<IVectorData>();

        public VectorEngine(int dimension, float[] weights)
        {
            m_Dimension = dimension;
            m_Weights = weights;
        }

        public void SetDimensionWeight(float[] weights)
        {
            m_Weights = weights;
        }

        public void AddSourceData(IVectorData data)
        {
            m_Source.Add(data);
        }

        /// <summary>
        /// Orders the rows closest first; rows at the same distance keep the order they were added
        /// in.
        /// </summary>
        public void SortData(IVectorData target)
        {
            m_Sorted = m_Source.OrderBy(data => Distance(data, target)).ToList();
        }

        /// <summary>
        /// The index-th closest row of the last SortData or Query.
        /// </summary>
        public IVectorData GetData(int index)
        {
            return m_Sorted[index];
        }

        public IVectorData Query(IVectorData target)
        {
            SortData(target);
            return GetData(0);
        }

        private float Distance(IVectorData data, IVectorData target)
        {
            float sum = 0;
            for (int i = 0; i < m_Dimension; i++)
            {
                float offset = data.vectorRawData[i] - target.vectorRawData[i];
                sum += m_Weights[i] * offset * offset;
            }
            return sum;
        }
    }
}
