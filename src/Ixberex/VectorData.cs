namespace Ixberex
{
    /// <summary>
    /// A vector of floats, zeroed at creation. Subclasses set the size by overriding
    /// vectorDimension, which the parameterless constructor reads.
    /// </summary>
    public class VectorData : IVectorData
    {
        protected float[] m_VectorRawData;
        private int m_Dimension;

        public VectorData()
        {
            m_VectorRawData = new float[vectorDimension];
        }

        public VectorData(int dimension)
        {
            m_Dimension = dimension;
            m_VectorRawData = new float[dimension];
        }

        public virtual int vectorDimension
        {
            get { return m_Dimension; }
        }

        public float[] vectorRawData
        {
            get { return m_VectorRawData; }
        }

        public float this[int index]
        {
            get { return m_VectorRawData[index]; }
            set { m_VectorRawData[index] = value; }
        }
    }
}
