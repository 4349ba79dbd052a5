/*
 * Contract for an element that exposes a read-only float sort score.
 */
namespace Ixberex
{
    public interface IBinarySearchTreeElement
    {
        float SortScore { get;}
    }
}
