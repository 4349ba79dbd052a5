/*
 * Shows each stored tip in turn, then calls onFinish once the list is empty. Each round opens the
 * first tip; after its handler finishes, OpenMailInfo removes it and calls ShowFirstTips again.
 */
using UnityEngine;
using Ixberex;
using System;
using System.Collections.Generic;

namespace SydaTia.Game
{
    public class TipsPlayer
    {
        protected Action m_OnFinish;

        public TipsPlayer(Action onFinish)
        {
            this.m_OnFinish = onFinish;
        }

        public void ShowAllTips()
        {
            ShowFirstTips();
        }

        protected void ShowFirstTips()
        {
            List<MailInfo> infos = ActiveMgr.data.GetTipsInfos();
            if (infos == null || infos.Count == 0)
            {
                if (this.m_OnFinish != null)
                    this.m_OnFinish();
                return;
            }

            // Depends on OpenMailInfo removing the tip before calling back; otherwise the same
            // infos[0] would be opened again.
            MailProcess.S.OpenMailInfo(ShowFirstTips, infos[0], true);
        }
    }
}
