using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// One step of a start process: OnBegin runs once, then OnExecute every tick until isFinish.
    /// </summary>
    public abstract class ExecuteNode
    {
        public bool isFinish { get; set; }

        public virtual void OnBegin()
        {
        }

        public virtual void OnExecute()
        {
        }
    }

    /// <summary>
    /// Runs the nodes appended in InitExecuteContainer one after another, driven by Tick.
    /// A node that finishes in OnBegin lets the next one begin in the same tick.
    /// </summary>
    public abstract class AbstractStartProcess
    {
        private List<ExecuteNode> m_Nodes;
        private int m_Index;
        private bool m_Begun;

        public bool isFinish
        {
            get { return m_Nodes != null && m_Index >= m_Nodes.Count; }
        }

        protected virtual void InitExecuteContainer()
        {
        }

        protected void Append(ExecuteNode node)
        {
            m_Nodes.Add(node);
        }

        public void Tick()
        {
            if (m_Nodes == null)
            {
                m_Nodes = new List<ExecuteNode>();
                InitExecuteContainer();
            }
            while (m_Index < m_Nodes.Count)
            {
                var node = m_Nodes[m_Index];
                if (m_Begun)
                {
                    node.OnExecute();
                }
                else
                {
                    m_Begun = true;
                    node.OnBegin();
                }
                if (!node.isFinish)
                {
                    return;
                }
                m_Index++;
                m_Begun = false;
            }
        }
    }
}
