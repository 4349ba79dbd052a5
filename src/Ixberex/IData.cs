/*
 * Contract for an object that exposes one read-only int Value.
 */
using UnityEngine;

namespace Ixberex
{
    public interface IData
    {
        int Value { get; }
    }
}
