using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// View of FloatMessage: args[0] is the text. The panel closes itself SHOW_TIME seconds after
    /// the last message.
    /// </summary>
    public class FloatMessagePanel : AbstractPanel
    {
        private const float SHOW_TIME = 2f;

        [SerializeField]
        private Text m_MsgLabel;

        private int m_TimerID;

        protected override void OnPanelOpen(params object[] args)
        {
            m_MsgLabel.text = args[0] as string;
            TMonoSingleton<Timer>.S.Cancel(m_TimerID);
            m_TimerID = TMonoSingleton<Timer>.S.Post2Really(count => CloseSelfPanel(), SHOW_TIME, 1);
        }
    }
}
