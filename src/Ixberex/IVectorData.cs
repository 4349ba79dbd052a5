namespace Ixberex
{
    /// <summary>
    /// A point that VectorEngine compares by its raw values.
    /// </summary>
    public interface IVectorData
    {
        float[] vectorRawData { get; }
    }
}
