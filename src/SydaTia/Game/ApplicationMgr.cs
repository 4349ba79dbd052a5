/*
 * Sets up the app through base-class hooks. It sets a 60 fps target, configures DOTween and
 * initialises the SDK managers, keeps the screen from sleeping, and finally starts GameMgr. The
 * attribute gives the path for the singleton's object.
 */
using UnityEngine;
using Ixberex;
using SydaTia.Game;


namespace SydaTia.Game
{
    [TMonoSingletonAttribute("[App]/ApplicationMgr")]
    public class ApplicationMgr : AbstractApplicationMgr<ApplicationMgr>
    {
        protected override void InitThirdLibConfig()
        {
            Application.targetFrameRate = 60;
            //DOTween
            DG.Tweening.DOTween.Init(false, true, DG.Tweening.LogBehaviour.ErrorsOnly);
            DG.Tweening.DOTween.defaultEaseType = DG.Tweening.Ease.Linear;
            // Must come after the DOTween setup in this hook. Each SDK manager is initialised in
            // the order listed.
            InitSDK();
        }

        void InitSDK()
        {
            WeMob.S.Init();
            DataAnalysisMgr.S.Init();
            BuglyMgr.S.Init();
            AdsMgr.S.Init();
            SocialMgr.S.Init();
            FacebookSocialAdapter.S.Init();

        }


        protected override void InitAppEnvironment()
        {
            //屏幕常亮
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }

        protected override void StartGame()
        {
            GameMgr.S.InitGameMgr();
        }
    }
}
