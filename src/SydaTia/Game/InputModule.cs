/*
 * Handles keyboard shortcuts and the back-key tracker. Awake builds a KeyCodeTracker whose default
 * listener shows a press-again-to-quit tip. It also builds a keyboard inputter with F1 to F4 bound
 * to handlers for panels, forced frog simulation and a purchase. Every late update ticks both, so
 * Awake must run before the first late update.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class InputModule : AbstractModule
    {
        private IInputter m_KeyboardInputter;
        private KeyCodeTracker m_KeyCodeTracker;

        public override void OnComLateUpdate(float dt)
        {
            m_KeyboardInputter.LateUpdate();
            m_KeyCodeTracker.LateUpdate();
        }

        protected override void OnComAwake()
        {
            m_KeyCodeTracker = new KeyCodeTracker();
            m_KeyCodeTracker.SetDefaultProcessListener(ShowBackKeydownTips);

            m_KeyboardInputter = new KeyboardInputter();
            // For each key only the third callback slot is filled; the other slots are passed
            // null.
            m_KeyboardInputter.RegisterKeyCodeMonitor(KeyCode.F1, null, OnClickF1, null);
            m_KeyboardInputter.RegisterKeyCodeMonitor(KeyCode.F2, null, OnClickF2, null);
            m_KeyboardInputter.RegisterKeyCodeMonitor(KeyCode.F3, null, OnClickF3, null);
            m_KeyboardInputter.RegisterKeyCodeMonitor(KeyCode.F4, null, OnClickF4, null);
        }

        private void ShowBackKeydownTips()
        {
            TSingleton<FloatMessage>.S.ShowMsg(TDLanguageTable.Get("Press Again to Quit"));
        }

        private void OnClickF1()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.TitlePanel);
        }

        private void OnClickF2()
        {
            // Activates gameplay only when the forced simulation returns true; a null frog makes
            // this call throw.
            if (TSingleton<GameplayMgr>.S.frog.ForceSimulation())
            {
                TSingleton<GameplayMgr>.S.Active();
            }
        }

        private void OnClickF3()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.AchievementUnlockPanel);
        }

        private void OnClickF4()
        {
            // Names the service by the full name of its type, and the product string matches the
            // name of PurchseService's static RemoveAllAD method.
            TSingleton<PurchaseModule>.S.PurchaseService(typeof(SydaTia.Game.PurchseService).ToString(), "RemoveAllAD", null);
        }
        // 测试加载场景
        private void OnSceneLoadResult(string sceneName, bool result)
        {
            Log.i("SceneLoad:" + sceneName + " " + result);
        }
    }
}
