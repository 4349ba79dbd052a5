/*
 * Startup step that attaches a TableModule to GameMgr, publishes it as GameMgr's table module, and
 * stays unfinished until that module reports its tables loaded.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class LoadTableNode : ExecuteNode
    {
        private TableModule m_TableModule = null;

        public LoadTableNode()
        {
		}

        public override void OnBegin()
        {
            Log.i("ExecuteNode:" + GetType().Name);
            m_TableModule = GameMgr.S.AddCom<TableModule>();
            GameMgr.S.tableModule = m_TableModule;
        }

        public override void OnExecute()
        {
            isFinish = m_TableModule.isTableLoadFinish;
        }
    }
}
