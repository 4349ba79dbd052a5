/*
 * Startup step driven by callbacks: it initializes the remote config manager with an extra config
 * file and starts its checker. When the checker finishes, it reloads the app-config and TV-config
 * tables, then resets the app-config table before marking itself finished.
 */
using Ixberex;

namespace SydaTia.Game
{
    public class UpdateConfigNode : ExecuteNode
    {
        public UpdateConfigNode()
        {

        }

        public override void OnBegin()
        {
            TSingleton<RemoteConfigMgr>.S.Init();
            TSingleton<RemoteConfigMgr>.S.AddExtendConfig("tv_config.txt");
            TSingleton<RemoteConfigMgr>.S.StartChecker(OnUpdateFinish);
        }

        protected void OnUpdateFinish()
        {
            var metaData = new TDTableMetaData[]{ 
				TDAppConfigTable.metaData,
				TDTvConfigTable.metaData
            };
            // Relies on LoadTableNode having already set GameMgr.S.tableModule.
            GameMgr.S.tableModule.ReloadTable(metaData, OnTableReloadFinish);
        }

        protected void OnTableReloadFinish()
        {
            TDAppConfigTable.Reset();

            isFinish = true;
        }
    }
}
