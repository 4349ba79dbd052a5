/*
 * Shows the first open argument as a one-line message and closes at once when opened with no
 * arguments.
 */
using UnityEngine;
using UnityEngine.Events;
using Ixberex;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class SingleLineMsgPanel : AbstractPanel
    {
        [SerializeField] private Text m_MsgLabel;

        protected override void OnPanelOpen(params object[] args)
        {
            if (args == null ||
                args.Length == 0)
            {
                CloseSelfPanel();
                return;
            }

            // A non-string argument becomes null through the as cast.
            m_MsgLabel.text = args[0] as string;
        }
    }
}
