using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// A module component on GameMgr's object. GameMgr.AddCom runs OnComAwake then OnComStart at
    /// once, and GameMgr's LateUpdate calls OnComLateUpdate every frame.
    /// </summary>
    public abstract class AbstractModule : MonoBehaviour
    {
        internal void InitCom()
        {
            OnComAwake();
            OnComStart();
        }

        protected virtual void OnComAwake()
        {
        }

        public virtual void OnComStart()
        {
        }

        public virtual void OnComLateUpdate(float dt)
        {
        }
    }
}
