// Stand-in for the Unity engine: UnityEvent and UnityAction (listeners added in code, and the persistent calls that a view sets).
using System;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>
    /// A call that a view sets, as Unity serializes it: the node that holds the component, the
    /// component's type and its public method without arguments.
    /// </summary>
    [Serializable]
    public class PersistentCall
    {
        [SerializeField] private Object m_Target;
        [SerializeField] private string m_TargetAssemblyTypeName;
        [SerializeField] private string m_MethodName;

        internal void Invoke()
        {
            Component target = ((GameObject)m_Target).GetComponent(ViewLoader.FindType(m_TargetAssemblyTypeName));
            target.GetType().GetMethod(m_MethodName, Type.EmptyTypes).Invoke(target, null);
        }
    }

    /// <summary>Invoke runs the view's persistent calls, then the listeners added in code.</summary>
    [Serializable]
    public class UnityEvent
    {
        [SerializeField] private PersistentCall[] m_PersistentCalls = new PersistentCall[0];
        private UnityAction m_Calls;

        public void AddListener(UnityAction call) { m_Calls += call; }

        public void Invoke()
        {
            foreach (PersistentCall call in m_PersistentCalls)
            {
                call.Invoke();
            }
            m_Calls?.Invoke();
        }
    }

    public abstract class UnityEvent<T0>
    {
        private UnityAction<T0> m_Calls;

        public void AddListener(UnityAction<T0> call) { m_Calls += call; }
        public void Invoke(T0 arg0) { m_Calls?.Invoke(arg0); }
    }
}
