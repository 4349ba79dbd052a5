using System.Collections.Generic;
using UnityEngine;
using SydaTia.Game;

namespace Ixberex
{
    /// <summary>
    /// Holds the modules and runs the start process. When the process finishes, achievements start
    /// tracking and gameplay becomes active, which opens the first panels.
    /// </summary>
    public class GameMgr : TMonoSingleton<GameMgr>
    {
        private List<AbstractModule> m_Modules = new List<AbstractModule>();
        private AbstractStartProcess m_StartProcess;

        public TableModule tableModule { get; set; }

        public void InitGameMgr()
        {
            // The logo panel is the only one registered before the tables and UIDataModule.
            UIDataModule.RegisterStaticPanel();
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.LogoPanel);
            // Flushes PlayerPrefs to disk when the app loses focus.
            AddCom<DatabaseModule>();
            m_StartProcess = new StartProcessModule();
        }

        public T AddCom<T>() where T : AbstractModule
        {
            var com = gameObject.AddComponent<T>();
            m_Modules.Add(com);
            com.InitCom();
            return com;
        }

        private void Update()
        {
            if (m_StartProcess == null)
            {
                return;
            }
            m_StartProcess.Tick();
            if (m_StartProcess.isFinish)
            {
                m_StartProcess = null;
                TSingleton<AchievementModule>.S.StartTrack();
                TSingleton<GameplayMgr>.S.Active();
            }
        }

        private void LateUpdate()
        {
            foreach (var com in m_Modules.ToArray())
            {
                com.OnComLateUpdate(Time.deltaTime);
            }
        }
    }
}
