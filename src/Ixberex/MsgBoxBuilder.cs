using System;

namespace Ixberex
{
    /// <summary>
    /// What a message box shows and does; every setter returns the builder.
    /// </summary>
    public class MsgBoxBuilder
    {
        public bool isModal { get; private set; }
        public string okButtonTitle { get; private set; }
        public string cancelButtonTitle { get; private set; }
        public string title { get; private set; }
        public string context { get; private set; }
        public Action cancelListener { get; private set; }
        public Action okListener { get; private set; }

        /// <summary>
        /// A modal box keeps the back key from the panels below; otherwise the back key cancels it.
        /// </summary>
        public MsgBoxBuilder SetModal(bool modal)
        {
            isModal = modal;
            return this;
        }

        public MsgBoxBuilder SetOKButtonTitle(string title)
        {
            okButtonTitle = title;
            return this;
        }

        public MsgBoxBuilder SetCancelButtonTitle(string title)
        {
            cancelButtonTitle = title;
            return this;
        }

        /// <summary>
        /// Default is the only style, so nothing changes.
        /// </summary>
        public MsgBoxBuilder SetUIStyle(MsgBoxUIStyle style)
        {
            return this;
        }

        public MsgBoxBuilder SetTitle(string title)
        {
            this.title = title;
            return this;
        }

        public MsgBoxBuilder SetContext(string context)
        {
            this.context = context;
            return this;
        }

        public MsgBoxBuilder SetCancelListener(Action listener)
        {
            cancelListener = listener;
            return this;
        }

        public MsgBoxBuilder SetOkListener(Action listener)
        {
            okListener = listener;
            return this;
        }

        /// <summary>
        /// Opens EngineUI.MsgBoxPanel with this builder.
        /// </summary>
        public void Show()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(EngineUI.MsgBoxPanel, this);
        }
    }
}
