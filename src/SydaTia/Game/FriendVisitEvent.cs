/*
 * Stores one slot of the friend-visit timeline: begin and end ticks, the visiting friend's ID, a
 * feed ID and a finished flag. Every setter marks the data dirty through the recorder shared with
 * FriendsMgr. When the timeline finishes a slot with a friend, PostAction posts a tip and a mail
 * whose action text is only "True" or "False", depending on whether a feed item was set.
 * ProcessMailAction handles that mail later, granting the reward at once when ads are switched
 * off, or after an ad prompt otherwise. AddRewardAndShow turns the mail's flag into a gold amount
 * plus an optional random lottery item.
 */
using System;
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class FriendVisitEvent : DataDirtyHandler, ITimeLineEvent
    {
        public string a;
        public string b;
        public bool c;
        public int d;
        public int e;

        /// <summary>
        /// Cached parse of the begin-time string; -1 means not parsed yet, so GetBeginTime parses
        /// on first read.
        /// </summary>
        long m_BeginTime = -1;
        long m_EndTime = -1;

        public FriendVisitEvent()
        {
            // Uses the recorder that FriendsInfo and FriendsMgr also use, so dirty marks from
            // every visit event land in one place.
            SetDirtyRecorder(FriendsMgr.dataDirtyRecorder);
        }

        public int GetFeedID()
        {
            return e;
        }

        public void SetFeedID(int itemID)
        {
            e = itemID;
            SetDataDirty();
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

        /// <summary>
        /// Parses on first read and caches the result; long.Parse throws if the string was never
        /// set or is not a number.
        /// </summary>
        public long GetBeginTime()
        {
            if (m_BeginTime < 0)
            {
                m_BeginTime = long.Parse(a);
            }
            return m_BeginTime;
        }

        /// <summary>
        /// Same lazy parse and cache as GetBeginTime, for the end-time string.
        /// </summary>
        public long GetEndTime()
        {
            if (m_EndTime < 0)
            {
                m_EndTime = long.Parse(b);
            }
            return m_EndTime;
        }

        public bool GetIsFinish()
        {
            return c;
        }

        public void SetIsFinish(bool state)
        {
            c = state;
            SetDataDirty();
        }

        /// <summary>
        /// Writes the string and the cached value together, so later reads skip parsing and both
        /// stay in step.
        /// </summary>
        public void SetBeginTime(long data)
        {
            a = data.ToString();
            m_BeginTime = data;
            SetDataDirty();
        }

        public void SetEndTime(long data)
        {
            b = data.ToString();
            m_EndTime = data;
            SetDataDirty();
        }

        /// <summary>
        /// Alone slots, with a friend ID of 0 or -1, post nothing. Otherwise the friend leaves: a
        /// tip and a mail go out, and the mail's action records whether a feed item was set, which
        /// AddRewardAndShow reads to pick the gold range.
        /// </summary>
        public void PostAction()
        {
            if (GetFriendID() <= 0)
            {
                return;
            }
            if (GetFeedID() > 0)
            {
                string title = TDLanguageTable.GetFormat("TIPS_FRIEND_LEAVE1", DataClassHandler<FrogInfo>.data.frogName, TDFriendsTable.GetFriendName(GetFriendID()));
                TSingleton<MailProcess>.S.PostTips(4, title);
                // Formats to "True", which bool.Parse in AddRewardAndShow reads back; the other
                // branch writes "False".
                string action = string.Format("{0}", true);

                string mailTitle = TDLanguageTable.GetFormat("MAIL_TITLE_SENDGOOD", TDFriendsTable.GetFriendName(GetFriendID()));
                TSingleton<MailProcess>.S.PostMail(5, GetFriendID(), mailTitle, action);
            }
            else
            {
                string title = TDLanguageTable.GetFormat("TIPS_FRIEND_LEAVE0", DataClassHandler<FrogInfo>.data.frogName, TDFriendsTable.GetFriendName(GetFriendID()));
                TSingleton<MailProcess>.S.PostTips(4, title);
                string action = string.Format("{0}", false);

                string mailTitle = TDLanguageTable.GetFormat("MAIL_TITLE_SENDGOOD", TDFriendsTable.GetFriendName(GetFriendID()));
                TSingleton<MailProcess>.S.PostMail(5, GetFriendID(), mailTitle, action);
            }
        }

        public static void ProcessMailAction(Action<bool> callBack, MailInfo mail)
        {
            // Ads count as off when either PlayerPrefs key holds 1; a missing key reads as 0.
            bool noAd = PlayerPrefs.GetInt("remove_ad_key", 0) == 1 || PlayerPrefs.GetInt("remove_all_ad_key", 0) == 1;
            if (noAd)
            {
                AddRewardAndShow(mail);
                if(callBack!=null)
                    callBack(true);
            }
            else
            {
                // Modal confirm dialog: cancel reports false, and OK starts an ad that tries the
                // first ad name, then the alternative one, waiting up to 2 seconds.
                TSingleton<MsgBox>.S.CreateBuilder().SetModal(true).SetOKButtonTitle(TDLanguageTable.Get("UI_OK_BUTTON")).SetCancelButtonTitle(TDLanguageTable.Get("UI_CANCEL_BUTTON")).SetUIStyle(MsgBoxUIStyle.Default).SetTitle(TDLanguageTable.Get("UI_Take_Express")).SetContext(TDLanguageTable.Get("UI_WATCH_AD_SURE")).SetCancelListener(
                            delegate()
                            {
                                callBack (false);
                            }).SetOkListener(
                            delegate()
                            {
                                AdDisplayer.Builder().SetFirstADName("MainRewardVideo").SetAlternativeAdName("MainInter").SetMaxWaitTime(2f).SetOnAdShowResultCallback(
                        delegate(bool show, bool reward, string rewardID)
                        {
                            // The reward is granted when the ad was not shown at all or finished
                            // with a reward; only a shown ad without a reward declines.
                            if (!show || reward)
                            {
                                AddRewardAndShow(mail);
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

        protected static void AddRewardAndShow(MailInfo mail)
        {
            // The lottery draw may return null, in which case only gold is granted.
            TDItem item = TDItemTable.GetRandomLottery();
            IDCounter[] addItem;

            // Slot 0 is always filled with gold below, so the array holds one entry without a
            // lottery item and two with one.
            if (item == null)
            {
                addItem = new IDCounter[1];
            }
            else
            {
                addItem = new IDCounter[2];
                addItem[1] = new IDCounter(item.id, 1);
            }

            // bool.Parse reads back the "True" or "False" that PostAction wrote, and throws on any
            // other text.
            bool hasFriend = bool.Parse(mail.GetAction());

            if (hasFriend)
            {
                // A mail written with a feed item yields the larger gold roll, 15 to 30, against 2
                // to 10 otherwise.
                addItem[0] = new IDCounter(Define.GOLD_ID, RandomHelper.Range(15, 30));
            }
            else
            {
                addItem[0] = new IDCounter(Define.GOLD_ID, RandomHelper.Range(2, 10));
            }
            // The items are stored before the panel is shown, so closing the panel cannot lose
            // them.
            DataClassHandler<ItemDB>.data.AddItem2WareHouse(addItem, true);
            ReceiveItemPanel.ShowReceiveItemPanel(mail.GetSenderID(), addItem);
        }
    }
}
