/*
 * Shows a ball sprite picked at random during UI init. On open it rotates the ball and moves it to
 * the end point at the same time, then logs the picked value and closes when the sequence ends.
 */
using System;
using DG.Tweening;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class LotteryAnimationPanel: AbstractPanel
    {
        [SerializeField]
        private Image m_Ball;
        
        [SerializeField]
        private Transform m_EndPoint;

        private Sprite m_FillSprite;

        [SerializeField]
        private int m_RandomValue;

        protected override void OnUIInit()
        {
            // The value selects the sprite by name, "lottery_ball_0" followed by the value, so 3
            // gives lottery_ball_03. It is picked once in OnUIInit, not on each open.
            m_RandomValue = RandomHelper.Range(1, 6);
            m_FillSprite = FindSprite(string.Format("lottery_ball_0{0}", m_RandomValue) );
            m_Ball.sprite = m_FillSprite;
        }

        protected override void OnOpen()
        {
            Sequence s = DOTween.Sequence();
            // Join runs the 0.8-second move alongside the 1-second rotation, so the sequence ends
            // after 1 second. The target rotation is twice this panel's own euler angles.
            s.Append(m_Ball.transform.DOLocalRotate(transform.eulerAngles * 2, 1));
            s.Join(m_Ball.transform.DOLocalMove(new Vector3(m_EndPoint.localPosition.x, m_EndPoint.localPosition.y, 0), 0.8f));
            s.OnComplete(OnClosed);
        }

        private void OnClosed()
        {
            Log.i("获得了{0}金玉糖", m_RandomValue);
            CloseSelfPanel();
        }
    }
}
