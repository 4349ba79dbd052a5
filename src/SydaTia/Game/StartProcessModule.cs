/*
 * Defines the startup sequence: environment setup, table loading, module initialization and login
 * nodes, appended in that order.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class StartProcessModule : AbstractStartProcess
    {
        public StartProcessModule()
        {
        }

        protected override void InitExecuteContainer()
        {
            Append(new InitEnvironmentNode());
            Append(new LoadTableNode());
            Append(new InitModuleNode());
            Append(new LoginNode());
        }
    }
}
