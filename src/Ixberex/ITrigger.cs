using System;

namespace Ixberex
{
    /// <summary>
    /// A guide condition. Between Start and Stop it calls the listener with (isReady, itself) when
    /// its state may have changed.
    /// </summary>
    public interface ITrigger
    {
        void SetParam(object[] param);
        void Start(Action<bool, ITrigger> l);
        void Stop();
        bool isReady { get; }
    }
}
