/*
 * Singleton that links the game to Facebook features through FacebookSocialAdapter.
 * InitSocialModule must be called to subscribe to login, rank-refresh, share-image and
 * friend-request events and to request a first rank refresh; each login refreshes ranks again.
 * Sharing an image and finishing a friend request each pay gold at most once per calendar day,
 * tracked by a timestamp string in PlayerPrefs. Score posting and user lookups pass straight to
 * the adapter.
 */
using UnityEngine;
using System;
using SydaTia.Game;
using Ixberex;

namespace SydaTia.Game
{
    public class SocialModule : TSingleton<SocialModule>
    {
        public SocialModule()
        {

        }

        public void InitSocialModule()
        {
            TSingleton<EventSystem>.S.Register(SDKEventID.OnFBLoginEvent, OnFBLoginEvent);
            TSingleton<EventSystem>.S.Register(SDKEventID.OnFBRefreshRankScoreEvent, OnFBRefreshScoreEvent);
            TSingleton<EventSystem>.S.Register(SDKEventID.OnShareImageFinish, OnShareImageFinish);
            TSingleton<EventSystem>.S.Register(SDKEventID.OnFBRequestFinsh, OnRequestFriendFinish);
            RefreshRankInfo();
        }

        private void OnRequestFriendFinish(int key, object[] param)
        {
            string sharetime = PlayerPrefs.GetString(DatabaseModule.REQUEST_TIME_RECORD_KEY);
            // Pays only when no time is stored or the stored time is not today. The stamp is
            // written with DateTime.Now.ToString and read back with DateTime.Parse, both of which
            // use the current culture.
            if (string.IsNullOrEmpty(sharetime) || !TimeHelper.IsToday(System.DateTime.Parse(sharetime)))
            {
                PlayerPrefs.SetString(DatabaseModule.REQUEST_TIME_RECORD_KEY, System.DateTime.Now.ToString());
                // A friend request grants 10 gold, against 5 for a shared image.
                DataClassHandler<ItemDB>.data.AddGoldCount(10);
                MessageTipsPanel.ShowMessageTipsPanel(MessageTipsPanel.UIMode.GREED, TDLanguageTable.GetFormat("UI_BambooTips", 10));
            }
        }

        // 若 需与fb 好友之间的排名比较，则同步数据
        public void SyncScore2Social(int score)
        {
            TSingleton<FacebookSocialAdapter>.S.PostScore(score);
        }

        // 获取下一位fb好友的资料信息
        public UserInfoBase GetNextUserInfoBeyondScore(int score)
        {
            return TSingleton<FacebookSocialAdapter>.S.fbUserInfoMgr.GetNextUserInfoBeyondScore(score);
        }

        // 获取个人资料信息
        public UserInfoBase GetSelfUserInfo()
        {
            return TSingleton<FacebookSocialAdapter>.S.selfUserInfo;
        }

        protected void OnShareImageFinish(int key, params object[] args)
        {
            string sharetime = PlayerPrefs.GetString(DatabaseModule.SHARE_TIME_RECORD_KEY);

            if (string.IsNullOrEmpty(sharetime) || !TimeHelper.IsToday(System.DateTime.Parse(sharetime)))
            {
                // The new stamp is stored before gold is added, so a second share on the same day
                // finds today's date and pays nothing.
                PlayerPrefs.SetString(DatabaseModule.SHARE_TIME_RECORD_KEY, System.DateTime.Now.ToString());
                DataClassHandler<ItemDB>.data.AddGoldCount(5);
                TSingleton<FloatMessage>.S.ShowMsg(TDLanguageTable.GetFormat("UI_SHARE_PRIZE"));
            }
        }

        protected void OnFBLoginEvent(int key, params object[] args)
        {
            RefreshRankInfo();
        }

        protected void OnFBRefreshScoreEvent(int key, params object[] args)
        {
        }

        protected void RefreshRankInfo()
        {
            TSingleton<FacebookSocialAdapter>.S.RefreshRankScore(30);
        }
    }


}
