/*
 * Shows achievement unlock banners one at a time from a static queue. The static opener enqueues
 * and opens the panel. Each show dequeues one achievement, fills the labels, waits on a timer,
 * then runs a move-then-fade tween and restarts the particles. When the tween completes, the next
 * entry is shown, and an empty queue closes the panel. m_IsShowing keeps overlapping opens from
 * starting a second banner.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using Ixberex;
using System.Collections.Generic;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class AchievementUnlockPanel : AbstractPanel
    {
        [SerializeField]
        private Transform m_Root;
        [SerializeField]
        private CanvasGroup m_CanvasGroup;
        [SerializeField]
        private Vector3 m_StartPosition;
        [SerializeField]
        private Vector3 m_EndPosition;
        [SerializeField]
        private float m_MoveAnimTime;

        [SerializeField]
        private float m_FadeAnimTime;
        [SerializeField]
        private Text m_AchievementNameLabel;
        [SerializeField]
        private Text m_TitleNameLabl;
        [SerializeField]
        private ParticleSystem[] m_ParticleSystems;
        /// <summary>
        /// Static, so entries queued before the panel exists or while a banner plays are kept, then
        /// consumed in arrival order.
        /// </summary>
        private static Queue<TDAchievement> m_UnLockAchievementList = new Queue<TDAchievement>();

        [SerializeField]
        private Tween m_Tween;
        private bool m_IsShowing;

        public static void ShowAchievementUnlockPanel(TDAchievement data)
        {
            // While the application is quitting, the achievement is dropped and no panel is
            // opened.
            if (MonoSingleton.isApplicationQuit)
            {
                return;
            }

            m_UnLockAchievementList.Enqueue(data);
            TMonoSingleton<UIMgr>.S.OpenTopPanel(UIID.AchievementUnlockPanel, null);
        }

        public override int sortIndex
        {
            get { return 20000001; }
        }

        protected override void OnUIInit()
        {
        }

        protected override void OnPanelOpen(params object[] args)
        {
            TryShowNextAchievement();
        }

        /// <summary>
        /// A banner is shown only when none is already showing.
        /// </summary>
        private bool CheckIsShowAble()
        {
            if (m_IsShowing)
            {
                return false;
            }
            return true;
        }

        private void TryShowNextAchievement()
        {
            if (!CheckIsShowAble())
                return;
            if (m_UnLockAchievementList.Count == 0)
            {
                CloseSelfPanel();
                return;
            }

            var achievement = m_UnLockAchievementList.Dequeue();
            // achievement.title must be an id in TDTitleTable, because GetData returns null for a
            // missing key and GetName is then called on the result.
            var title = TDTitleTable.GetData(achievement.title);
            m_AchievementNameLabel.text = achievement.GetName();
            m_TitleNameLabl.text = title.GetName();
            // The animation starts after a timer delay; m_IsShowing is set already, so a second
            // open during the delay leaves the queue alone.
            m_IsShowing = true;
            TMonoSingleton<Timer>.S.Post2Scale(StartAnim, 1, 1);
        }

        private void StartAnim(int delay)
        {
            m_IsShowing = true;
            if (m_Tween != null)
            {
                // Kill(false) stops the old sequence without completing it, so its OnComplete does
                // not fire and cannot start an extra dequeue.
                m_Tween.Kill(false);
                m_Tween = null;
            }

            // The start position and full alpha are reset before each sequence, because the
            // previous one ended faded out at the end position.
            m_Root.transform.localPosition = m_StartPosition;
            m_CanvasGroup.alpha = 1;

            // The sequence is kept in m_Tween, so a later start kills it.
            m_Tween = DOTween.Sequence().Append(m_Root.DOLocalMove(m_EndPosition, m_MoveAnimTime))
                .Append(m_CanvasGroup.DOFade(0, m_FadeAnimTime))
                .OnComplete(OnAnimComplete);

            for (int i = 0; i < m_ParticleSystems.Length; i++)
            {
                // Clear before Play, so each banner's particles start fresh instead of adding to
                // the ones already alive.
                m_ParticleSystems[i].Clear();
                m_ParticleSystems[i].Play();
            }
        }

        private void OnAnimComplete()
        {
            // The flag is cleared before trying the next entry; otherwise CheckIsShowAble would
            // refuse it and the queue would stall.
            m_Tween = null;
            m_IsShowing = false;
            TryShowNextAchievement();
        }
    }
}
