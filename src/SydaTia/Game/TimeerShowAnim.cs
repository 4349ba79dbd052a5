/*
 * On each tick of the timer posted in Awake, shows the chat bubble and types the localized
 * UI_OneButtonReciveTips tip into it, then hides the bubble after a one-second hold.
 */
using UnityEngine;
using Ixberex;
using DG.Tweening;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class TimeerShowAnim : MonoBehaviour
    {
        [SerializeField] private Image m_ChatBg;
        [SerializeField] private Text m_ChatText;

        private int m_TimerID;

        void Awake()
        {
            // Shows the tip on a repeating timer set up once in Awake and cancelled in OnDestroy.
            m_TimerID = TMonoSingleton<Timer>.S.Post2Scale(ShowLabel, 3.0f,3);
        }

        void OnDestroy()
        {
            // During application quit the Timer singleton is left alone and Cancel is skipped.
            if (MonoSingleton.isApplicationQuit)
            {
                return;
            }

            TMonoSingleton<Timer>.S.Cancel(m_TimerID);
        }

        void ShowLabel(int v)
        {
            string content = TDLanguageTable.Get("UI_OneButtonReciveTips");

            if (m_ChatBg != null)
            {
                m_ChatBg.gameObject.SetActive(true);
            }
            
            showLabelAnim(content);
        }

        void showLabelAnim(string message)
        {
            // Cleared first so DOText types the message from blank.
            m_ChatText.text = string.Empty;

            // Typing takes 0.2s per character: a 20-character tip types in 4s, holds 1s, then
            // OnChatAnimFinish hides the bubble.
            DOTween.Sequence()
                .Append(m_ChatText.DOText(message, message.Length * 0.2f))
                .AppendInterval(1f)
                .OnComplete(OnChatAnimFinish);
        }

        void OnChatAnimFinish()
        {
            m_ChatBg.gameObject.SetActive(false);
        }
    }
}
