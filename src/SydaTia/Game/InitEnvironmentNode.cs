/*
 * Startup step that initializes resource management and app configuration, then seeds the random
 * helper from the current clock ticks, finishing in one call.
 */
using System;
using Ixberex;

namespace SydaTia.Game
{
    public class InitEnvironmentNode : ExecuteNode
    {
        ///<summary>
        ///构造函数
        ///</summary>
        public InitEnvironmentNode()
        { }

		public override void OnBegin()
		{
			Log.i("ExecuteNode:" + GetType().Name);

			TMonoSingleton<ResMgr>.S.InitResMgr();

			AppConfig.S.InitAppConfig();

            // 初始化随机种子
            RandomHelper.seed = (int)DateTime.Now.Ticks;

            isFinish = true;
        }
    }
}
