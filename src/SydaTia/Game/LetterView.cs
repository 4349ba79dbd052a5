/*
 * Displays one letter: its texture, an optional friend icon placed at the letter's friendPos, and
 * the action time as a short date and time. SetData looks up the letter row and updates the time
 * label when the time has changed. Only for a new letter ID does it allocate a fresh ResLoader and
 * queue the letter texture, plus the friend icon for a positive friend ID. It then loads them
 * synchronously or asynchronously according to m_AsyncLoad and recycles the previous loader.
 * OnDestroy recycles the current loader.
 */
using System;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class LetterView : MonoBehaviour
    {
        [SerializeField] 
        private RawImage m_LetterImage;

        [SerializeField] 
        private Text m_TimeLabel;

        [SerializeField]
        private RawImage m_PlaymateImage;
        
        [SerializeField]
        private bool m_AsyncLoad;

        private ResLoader m_Loader;

        private int m_LetterID;

        private int m_FriendID;

        private long m_ActionTime;
        
        private LetterInfo m_LetterInfo;

        public void SetData(
            int letterID,
            int friendID,
            long actionTime,
            LetterInfo letter = null)
        {
            m_LetterInfo = letter;
            var tdLetter = TDLetterTable.GetData(letterID);
            // An unknown letter ID returns here, after m_LetterInfo has been replaced.
            if (tdLetter == null)
            {
                return;
            }

            UpdateLetterTime(actionTime);
            // The texture and friend icon are reloaded only when the letter ID changes. The same
            // letter with a different friend ID keeps the stored friend ID and icon.
            if (letterID != m_LetterID)
            {
                m_LetterID = letterID;
                m_FriendID = friendID;
                // Hidden until the friend icon finishes loading, and it stays hidden when there is
                // no friend; an unchanged letter keeps its icon.
                m_PlaymateImage.gameObject.SetActive(false);

                // The previous loader is held until the new one has been allocated and started,
                // and only then recycled.
                var oldLoader = m_Loader;
                m_Loader = ResLoader.Allocate("LetterView");
                m_Loader.Add2Load(tdLetter.texture, OnResLoadFinish);

                // A friend ID of zero or less skips the icon load.
                if (m_FriendID > 0)
                {
                    m_Loader.Add2Load(TDPlaymateTable.GetData(m_FriendID).icon, OnIconResLoadFinish);    
                }
                
                if (m_AsyncLoad)
                {
                    m_Loader.LoadAsync();
                }
                else
                {
                    m_Loader.LoadSync();
                }
                
                if(oldLoader != null)
                {
                    oldLoader.Recycle2Cache();
                }
            }
        }

        void OnIconResLoadFinish(bool result, IRes res)
        {
            // After a failed icon load the image stays hidden, as SetData left it.
            if (result)
            {
                m_PlaymateImage.gameObject.SetActive(true);
                m_PlaymateImage.texture = res.asset as Texture;
                m_PlaymateImage.SetNativeSize();
                // The position comes from the letter loaded with the icon.
                m_PlaymateImage.rectTransform.localPosition = TDLetterTable.GetData(m_LetterID).friendPos.String2Vector2();
            }
        }

        protected void OnDestroy()
        {
            if (m_Loader != null)
            {
                m_Loader.Recycle2Cache();
                m_Loader = null;
            }
        }

        protected void UpdateLetterTime(long actionTime)
        {
            // An unchanged time leaves the label as it is. Since m_ActionTime starts at 0, a first
            // call with 0 also writes nothing.
            if (m_ActionTime == actionTime)
            {
                return;
            }
            
            m_ActionTime = actionTime;
            if (m_TimeLabel != null)
            {
                // actionTime is read as DateTime ticks. The label shows the culture's short date,
                // a space, then the short time.
                var time = new DateTime(actionTime);
                m_TimeLabel.text = string.Format("{0} {1}",time.ToShortDateString(),time.ToShortTimeString());     
            }
        }

        protected void OnResLoadFinish(bool result, IRes res)
        {
            // A failed load leaves the previous texture in place.
            if(!result)
            {
                return;
            }

            m_LetterImage.texture = res.asset as Texture;
        }

        protected void UpdateFriend()
        {
            
        }
    }
}
