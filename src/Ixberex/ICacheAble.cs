/*
 * Two cache contracts: one carries a readable, writable flag plus a reset hook, the other a method
 * to recycle itself into a cache.
 */
using UnityEngine;

namespace Ixberex
{
    public interface ICacheAble
    {
        bool cacheFlag { get; set; }

        void OnCacheReset();
    }

    public interface ICacheType
    {
        void Recycle2Cache();
    }
}
