/*
 * Startup step that, in one OnBegin call, gets the timer singleton, sets up ad data and runs the
 * security check. It then attaches the UI data, input, common-resource and guide components to
 * GameMgr, initializes the achievement, social, sign-in, gameplay and purchase singletons, and
 * marks itself finished.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class InitModuleNode : ExecuteNode
    {
        public InitModuleNode()
        {
		}

        public override void OnBegin()
        {
            Log.i("ExecuteNode:" + GetType().Name);

            var timer = TMonoSingleton<Timer>.S;

            TSingleton<AdsMgr>.S.InitAllAdData();

            TSingleton<SecurityMgr>.S.DoSecurityChecker();

            GameMgr.S.AddCom<UIDataModule>();
            GameMgr.S.AddCom<InputModule>();
            GameMgr.S.AddCom<CommonResModule>();
            GameMgr.S.AddCom<GuideModule>();
            TSingleton<AchievementModule>.S.Init();
            TSingleton<SocialModule>.S.InitSocialModule();
            TSingleton<SignSystem>.S.InitSignSystem();
            TSingleton<GameplayMgr>.S.InitGameplay();
            TSingleton<PurchaseModule>.S.Init();
            isFinish = true;
        }
    }
}
