using System;

namespace Ixberex
{
    /// <summary>
    /// Plain singleton: S creates the instance on first use (a non-public constructor is allowed).
    /// T need not derive from TSingleton; OnSingletonInit runs once only when it does.
    /// </summary>
    public abstract class TSingleton<T> where T : class
    {
        private static T s_Instance;

        public static T S
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = (T)Activator.CreateInstance(typeof(T), true);
                    // Set before the init call, so S read inside OnSingletonInit is this instance.
                    (s_Instance as TSingleton<T>)?.OnSingletonInit();
                }
                return s_Instance;
            }
        }

        public virtual void OnSingletonInit()
        {
        }
    }
}
