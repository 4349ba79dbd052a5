/*
 * Shows a random entry from the TV config table as a network image and switches to a new random
 * entry every m_AnimDuration seconds on a repeating timer. A click opens the shown image's URL
 * with Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class TV : MonoBehaviour
    {
        [SerializeField]
        private NetImageView m_NetImageView;
        [SerializeField]
        private float m_AnimDuration = 3;
        [SerializeField]
        private Button m_LinkButton;

        private int m_Timer;
        private string m_LinkURL = string.Empty; 

        #region MonoBehaviour
        void Awake()
        {
            m_LinkButton.onClick.AddListener(OnClickLinkButton);
            m_Timer = TMonoSingleton<Timer>.S.Post2Really(OnTimeTick, m_AnimDuration, -1);
            // Runs once right away so an image shows before the first tick.
            OnTimeTick(0);
        }

        void OnClickLinkButton()
        {
            Application.OpenURL(m_LinkURL);
        }

        void OnDestroy()
        {
            // Skipped while quitting, so the Timer singleton is not touched then.
            if (MonoSingleton.isApplicationQuit)
            {
                return;
            }

            if (m_Timer > 0)
            {
                TMonoSingleton<Timer>.S.Cancel(m_Timer);
                m_Timer = 0;
            }
        }

        #endregion

        void OnTimeTick(int count)
        {
            // The image URL doubles as the link target, so a click opens the address of the
            // picture on screen.
            int index = RandomHelper.Range(0, TDTvConfigTable.count);
            m_NetImageView.imageUrl = TDTvConfigTable.dataList[index].url;
            m_LinkURL = m_NetImageView.imageUrl;
        }
    }
}
