/*
 * Fills its labels from the builder on each open and keeps that builder, which the button handlers
 * and the back key read when they fire. The listeners are added once in OnUIInit, so a reused
 * panel acts on the builder of its latest open.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// View of MsgBox: args[0] is the MsgBoxBuilder. OK and Cancel close the box, then call their
    /// listener.
    /// </summary>
    public class MsgBoxPanel : AbstractPanel
    {
        [SerializeField]
        private Text m_TitleLabel;
        [SerializeField]
        private Text m_ContextLabel;
        [SerializeField]
        private Button m_OKButton;
        [SerializeField]
        private Text m_OKButtonLabel;
        [SerializeField]
        private Button m_CancelButton;
        [SerializeField]
        private Text m_CancelButtonLabel;

        private MsgBoxBuilder m_Builder;

        protected override void OnUIInit()
        {
            // The lambdas read m_Builder at click time, not when they are added.
            m_OKButton.onClick.AddListener(() => CloseAndCall(m_Builder.okListener));
            m_CancelButton.onClick.AddListener(() => CloseAndCall(m_Builder.cancelListener));
        }

        protected override void OnPanelOpen(params object[] args)
        {
            m_Builder = (MsgBoxBuilder)args[0];
            m_TitleLabel.text = m_Builder.title;
            m_ContextLabel.text = m_Builder.context;
            m_OKButtonLabel.text = m_Builder.okButtonTitle;
            m_CancelButtonLabel.text = m_Builder.cancelButtonTitle;
        }

        private void CloseAndCall(Action listener)
        {
            CloseSelfPanel();
            // A null listener only closes the box.
            if (listener != null)
            {
                listener();
            }
        }

        public override BackKeyCodeResult OnBackKeyDown()
        {
            // A modal box blocks the key without closing, so it stays up; otherwise the key acts
            // as Cancel.
            if (m_Builder.isModal)
            {
                return BackKeyCodeResult.BLOCK;
            }
            CloseAndCall(m_Builder.cancelListener);
            return BackKeyCodeResult.PROCESS_AND_BLOCK;
        }
    }
}
