/*
 * Plays a one-second loading animation: the bar fills from 0 to 1 while the frog icon slides to a
 * fixed local position. The panel then closes itself, and closing opens the yard panel.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class LoadingPanel : AbstractPanel
    {
        /// <summary>
        /// 加载条
        /// </summary>
        [SerializeField] 
        private Image m_LoadingSlider;

        [SerializeField] 
        private RectTransform m_FrogIcon;

        protected override void OnOpen()
        {
            m_LoadingSlider.fillAmount = 0f;
            // Both tweens run for 1 second with linear easing, so the icon arrives as the bar
            // fills. Only the bar's tween closes the panel.
            DOTween.To(() => m_FrogIcon.localPosition, x => m_FrogIcon.localPosition = x, new Vector3(325, 26, 0),
                1f).SetEase(Ease.Linear);
            m_LoadingSlider.DOFillAmount(1f, 1f).SetEase(Ease.Linear).OnComplete(() =>
            {
                CloseSelfPanel();
            });
        }

        //加载界面关闭后打开初始的界面
        protected override void OnClose()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.YardPanel);
        }
    }
}
