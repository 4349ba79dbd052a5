/*
 * Singleton that starts and resumes gameplay. InitGameplay runs in a fixed order: the scenery and
 * chat engines first, then the data managers, then the ad panel, background music, a pause
 * listener and the config update node. Active refreshes the frog, activity and friends managers
 * and rebuilds the UI starting from a loading panel. Resuming from pause calls Active again
 * whenever frog.Active reports true.
 */
using Ixberex;
using System;
using UnityEngine;

namespace SydaTia.Game
{
    public class GameplayMgr : TSingleton<GameplayMgr>
    {
        UpdateConfigNode m_UpdateNode;
        public ItemMgr itemMgr
        {
            get;
            set;
        }
        public Frog frog
        {
            get;
            set;
        }
        public ActiveMgr activeMgr
        {
            get;
            set;
        }
        public JournayMgr journayMgr
        {
            get;
            set;
        }
        public FriendsMgr friendsMgr
        {
            get;
            set;
        }
        public FrogAI frogAI
        {
            get;
            set;
        }
        public void InitGameplay()
        {
            InitAIEngines();
            InitDataMgrs();
            NativeAdHandlerPanel.Open();
            TMonoSingleton<AudioMgr>.S.PlayBg(TDConstTable.QueryString(ConstType.SOUND_MAINBGM), true);
            TSingleton<EventSystem>.S.Register(EngineEventID.OnApplicationPauseChange, OnApplicationPauseChange);
            m_UpdateNode = new UpdateConfigNode();
            m_UpdateNode.OnBegin();
        }
        private void InitAIEngines()
        {
            TMonoSingleton<ScenerySelectEngine>.S.InitEngine();
            TMonoSingleton<FrogChatEngine>.S.InitEngine();
        }
        private void InitDataMgrs()
        {
            itemMgr = new ItemMgr();
            frog = new Frog();
            activeMgr = new ActiveMgr();
            journayMgr = new JournayMgr();
            friendsMgr = new FriendsMgr();
            frogAI = new FrogAI();
            // CheckDeviceID records the device ID on first run. When the saved data carries a
            // different device ID, the five managers below are reset to new data; frogAI is not
            // among them.
            if (!CheckDeviceID())
            {
                itemMgr.ResetAsNew();
                frog.ResetAsNew();
                activeMgr.ResetAsNew();
                journayMgr.ResetAsNew();
                friendsMgr.ResetAsNew();
                Log.i("Fake Player.");
            }
        }
        private void AddTestItems()
        {
            for (var i = 0; i < TDLetterTable.count; ++i)
            {
                // Each letter gets a random value and a time i × 100,000,000 ticks ahead, so the
                // letters are spaced ten seconds apart.
                TSingleton<GameplayMgr>.S.activeMgr.AddLetterInfo(new LetterInfo(TDLetterTable.dataList[i].id, RandomHelper.Range(0, 11), DateTime.Now.Ticks + i * 1000 * 1000 * 100));
            }
            for (var i = 0; i < TDItemTable.count; ++i)
            {
                DataClassHandler<ItemDB>.data.AddItem2WareHouse(TDItemTable.dataList[i].id, 1, false);
            }
        }
        public void Active()
        {
            frog.Active();
            activeMgr.Active();
            friendsMgr.Active();
            // Every panel is closed except those IsPanelNeedDestroy keeps, and then the loading
            // panel opens.
            TMonoSingleton<UIMgr>.S.DestroyAllPanel(IsPanelNeedDestroy);
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.LoadingPanel);
        }
        protected bool IsPanelNeedDestroy(int panelID, int uiID)
        {
            // Returning false keeps the floating message, achievement unlock and native ad panels
            // open across Active.
            if (uiID == (int)EngineUI.FloatMessagePanel ||
                uiID == (int)UIID.AchievementUnlockPanel ||
                uiID == (int)SDKUI.NativeAdHandlerPanel)
            {
                return false;
            }
            return true;
        }
        protected void OnApplicationPauseChange(int key, params object[] args)
        {
            // args[0] is the pause flag; only a resume takes any action.
            bool isPause = (bool)args[0];
            if (!isPause)
            {
                activeMgr.Active();
                friendsMgr.Active();
                // When frog.Active returns true, Active runs. It calls activeMgr and friendsMgr
                // Active a second time and rebuilds the UI.
                if (frog.Active())
                {
                    Active();
                }
            }
        }
        protected bool CheckDeviceID()
        {
            var frogInfo = DataClassHandler<FrogInfo>.data;
            // An empty saved ID counts as the same device and is filled in with this device's
            // identifier.
            if (string.IsNullOrEmpty(frogInfo.GetDeviceUniqueID()))
            {
                frogInfo.SetDeviceUniqueID(SystemInfo.deviceUniqueIdentifier);
            }
            else if (frogInfo.GetDeviceUniqueID() != SystemInfo.deviceUniqueIdentifier)
            {
                return false;
            }
            return true;
        }
    }
}
