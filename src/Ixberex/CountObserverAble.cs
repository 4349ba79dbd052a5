/*
 * Contract for an object that exposes a read-only int current count.
 */
namespace Ixberex
{
    public interface CountObserverAble
    {
        int currentCount { get; }
    }
}
