/*
 * Shows a guide tip built from positional open arguments: the text, an optional close callback and
 * an optional talk-box position. The callback runs once when the panel closes.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    [RequireComponent(typeof(TipsPanel))]
    public class GuideTipsPanel : AbstractPanel
    {
        [SerializeField]
        private Transform m_GuideTalkBox;
        [SerializeField] 
        private Text m_TipsText;

        private System.Action m_CloseCallback;

        private Vector3 m_Position;
        
        protected override void OnPanelOpen(params object[] args)
        {
            // args[0] is the text, args[1] is an Action run on close, and args[2] is a Vector3
            // local position for the talk box. Each later argument is read only when the earlier
            // ones are present.
            m_TipsText.text = args[0] as string;
            if (args.Length > 1)
            {
                m_CloseCallback = args[1] as System.Action;
                if (args.Length > 2)
                {
                    m_Position = (Vector3) args[2];
                    Log.i(m_Position);
                    m_GuideTalkBox.localPosition = m_Position;
                }
            }
        }

        protected override void OnClose()
        {
            if (m_CloseCallback != null)
            {
                m_CloseCallback();
                // The callback is cleared after it runs, so a later close does not call it again.
                m_CloseCallback = null;
            }
        }

        public override BackKeyCodeResult OnBackKeyDown()
        {
            CloseSelfPanel();
            // The back key closes this panel and returns a result that marks the key as handled
            // and blocking.
            return BackKeyCodeResult.PROCESS_AND_BLOCK;
        }
    }
}
