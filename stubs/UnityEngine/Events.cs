// Stand-in for the Unity engine: UnityEvent and UnityAction (listeners added in code only).
namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private UnityAction m_Calls;

        public void AddListener(UnityAction call) { m_Calls += call; }
        public void Invoke() { m_Calls?.Invoke(); }
    }

    public abstract class UnityEvent<T0>
    {
        private UnityAction<T0> m_Calls;

        public void AddListener(UnityAction<T0> call) { m_Calls += call; }
        public void Invoke(T0 arg0) { m_Calls?.Invoke(arg0); }
    }
}
