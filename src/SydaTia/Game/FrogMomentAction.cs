/*
 * Stores one timed moment of a trip: when it happens, which letter and which friend, and whether
 * it has fired, with every setter marking dirty through Frog's shared recorder. Once Frog finds
 * the clock has passed the moment, PostAction posts a letter mail whose action text carries the
 * letter ID, the friend ID and the raw action-time string separated by bars. ProcessMailAction
 * handles that mail, granting at once when ads are off or after an ad prompt otherwise.
 * AddRewardAndShow parses the text back into a LetterInfo that is stored and shown in the photo
 * panel.
 */
using System;
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class FrogMomentAction : DataDirtyHandler, IAction
    {
        public string a;
        public bool b;
        public int c;
        public int d;

        /// <summary>
        /// Cached parse of the action-time string; -1 means not parsed yet.
        /// </summary>
        long m_ActionTime = -1;

        public FrogMomentAction()
        {
            SetDirtyRecorder(Frog.dataDirtyRecorder);
        }

        /// <summary>
        /// Parses on first read and caches the result; long.Parse throws if the string was never
        /// set.
        /// </summary>
        public long GetActionTime()
        {
            if (m_ActionTime < 0)
            {
                m_ActionTime = long.Parse(a);
            }
            return m_ActionTime;
        }

        /// <summary>
        /// Writes the string and the cached value together so they stay in step.
        /// </summary>
        public void SetActionTime(long data)
        {
            a = data.ToString();
            m_ActionTime = data;
            SetDataDirty();
        }

        public void SetLetterID(int letterID)
        {
            c = letterID;
            SetDataDirty();
        }

        public int GetLetterID()
        {
            return c;
        }

        public void SetFriendID(int friendID)
        {
            d = friendID;
            SetDataDirty();
        }

        public int GetFriendID()
        {
            return d;
        }

        public bool GetIsFinish()
        {
            return b;
        }

        public void SetIsFinish(bool data)
        {
            b = data;
            SetDataDirty();
        }

        public void PostAction()
        {
            // The field order must match the parse in AddRewardAndShow: letter, friend, time.
            // Example: letter 12 and friend 3 give "12|3|" followed by the time digits.
            string action = string.Format("{0}|{1}|{2}", GetLetterID(), GetFriendID(), a);
            string title = TDLanguageTable.GetFormat("UI_LETTERMAIL_TITLE", DataClassHandler<FrogInfo>.data.GetFrogName());
            TSingleton<MailProcess>.S.PostMail(2, 1, title, action);
        }

        public static void ProcessMailAction(Action<bool> callBack, MailInfo mailInfo)
        {
            // Ads count as off when either PlayerPrefs key holds 1.
            bool noAd = PlayerPrefs.GetInt("remove_ad_key", 0) == 1 || PlayerPrefs.GetInt("remove_all_ad_key", 0) == 1;
            if (noAd)
            {
                AddRewardAndShow(mailInfo);
				if(callBack!=null)
					callBack(true);
            }
            else
            {
                TSingleton<MsgBox>.S.CreateBuilder().SetModal(true).SetOKButtonTitle(TDLanguageTable.Get("UI_OK_BUTTON")).SetCancelButtonTitle(TDLanguageTable.Get("UI_CANCEL_BUTTON")).SetUIStyle(MsgBoxUIStyle.Default).SetTitle(TDLanguageTable.Get("UI_Take_Express")).SetContext(TDLanguageTable.Get("UI_WATCH_AD_SURE")).SetCancelListener(
                            delegate()
                            {
                                callBack (false);
                            }).SetOkListener(
                            delegate()
                            {
                                // OK starts an ad with the first ad name and an alternative,
                                // waiting up to 2 seconds; cancel reports false.
                                AdDisplayer.Builder().SetFirstADName("MainRewardVideo").SetAlternativeAdName("MainInter").SetMaxWaitTime(2f).SetOnAdShowResultCallback(
                        delegate(bool show, bool reward, string rewardID)
                        {
                            // The reward is granted unless the ad was shown and gave no reward.
                            if (!show || reward)
                            {
                                AddRewardAndShow(mailInfo);
                                callBack(true);
                            }
                            else
                            {
                                callBack(false);
                            }
                        }).Show();
                            }).Show();
            }
        }

        protected static void AddRewardAndShow(MailInfo mailInfo)
        {
            // int.Parse and long.Parse throw on mail text that lacks three numeric parts.
            string[] splitAction = mailInfo.GetAction().Split(new char[] { '|' });
            int letterID = int.Parse(splitAction[0]);
            int friendID = int.Parse(splitAction[1]);
            long actionTime = long.Parse(splitAction[2]);
            LetterInfo letterInfo = new LetterInfo(letterID, friendID, actionTime);
            // The letter is stored before the panel opens with it.
            TSingleton<GameplayMgr>.S.activeMgr.AddLetterInfo(letterInfo);
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.PhotoShowPanel, letterInfo);
        }

    }
}
