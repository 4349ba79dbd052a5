using System;

namespace Ixberex
{
    /// <summary>
    /// One action of a guide step. The guide runner calls SetParam, then Start with what to run when
    /// the command finishes the step.
    /// </summary>
    public abstract class AbstractGuideCommand
    {
        private Action m_OnFinish;

        public virtual void SetParam(object[] pv)
        {
        }

        public void Start(Action onFinish)
        {
            m_OnFinish = onFinish;
            OnStart();
        }

        protected virtual void OnStart()
        {
        }

        /// <summary>
        /// Tells the runner once that the step has finished.
        /// </summary>
        protected void FinishStep()
        {
            Action onFinish = m_OnFinish;
            m_OnFinish = null;
            if (onFinish != null)
            {
                onFinish();
            }
        }
    }
}
