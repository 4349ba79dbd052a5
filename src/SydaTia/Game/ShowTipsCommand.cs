/*
 * Guide step that opens the guide tips panel with the localized text for a key and an offset. When
 * the panel closes, it finishes the step only if its second parameter asks for that.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class ShowTipsCommand : AbstractGuideCommand
    {
        private string m_TipsKey;

        private bool m_FinishStep;

        private Vector3 m_Offset;

        /// <summary>
        /// Parameters arrive as strings: the key, then an optional finish flag, then an optional
        /// offset. With an empty array nothing is set.
        /// </summary>
        public override void SetParam(object[] pv)
        {
            if (pv.Length == 0)
            {
                Log.w("PlayAudioCommand Init With Invalid Param.");
                return;
            }
            m_TipsKey = (string)pv[0];
            if (pv.Length > 1) m_FinishStep = Helper.String2Bool((string)pv[1]);
            if (pv.Length > 2) m_Offset = Helper.String2Vector3((string)pv[2]);
        }

        protected override void OnStart()
        {
            System.Action onClosePanel = OnTipsPanelClose;
            TMonoSingleton<UIMgr>.S.OpenPanel(
                UIID.GuideTipsPanel, TDLanguageTable.Get(m_TipsKey),
                onClosePanel, m_Offset);
        }

        protected void OnTipsPanelClose()
        {
            if (m_FinishStep) FinishStep();
        }
    }
}
