/*
 * Carries a finished trip's reward: scenery ID, gold count, two specialty item IDs and a
 * collection ID. PostAction joins them with bars and posts the text both as a tip and as a mail.
 * ProcessTipsAction reads the scenery from the tip to show a back-home message. ProcessMailAction
 * grants the reward, at once when ads are off or after an ad prompt, through AddRewardAndShow,
 * which parses the same text into gold, two specialty items and an optional collection item.
 */
using System;
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class FrogTravelAction : DataDirtyHandler, IAction
    {
        public int a;
        public int b;
        public int c;
        public int d;
        public int e;

        public FrogTravelAction()
        {
            SetDirtyRecorder(Frog.dataDirtyRecorder);
        }

        /// <summary>
        /// Used by Frog.AddTravelReward; the parameter order decides the field order that
        /// PostAction writes.
        /// </summary>
        public FrogTravelAction(int sceneryID, int goldCount, int specialID1, int specialID2, int collection)
        {
            a = sceneryID;
            b = goldCount;
            c = specialID1;
            d = specialID2;
            e = collection;
        }

        public int GetSceneryID()
        {
            return a;
        }

        public void PostAction()
        {
            // Example: scenery 7, gold 40, specialties 101 and 102 and collection -1 give
            // "7|40|101|102|-1".
            string action = string.Format("{0}|{1}|{2}|{3}|{4}", a, b, c, d, e);
            TSingleton<MailProcess>.S.PostTips(1, action);

            string title = TDLanguageTable.GetFormat("MAIL_TITLE_SENDGOOD", DataClassHandler<FrogInfo>.data.frogName);
            TSingleton<MailProcess>.S.PostMail(3, 1, title, action);
        }

        public static void ProcessMailAction(Action<bool> callBack, MailInfo mail)
        {   
            // Ads count as off when either PlayerPrefs key holds 1.
            bool noAd = PlayerPrefs.GetInt("remove_ad_key", 0) == 1 || PlayerPrefs.GetInt("remove_all_ad_key", 0) == 1;
            if (noAd)
            {
                AddRewardAndShow(mail);
                if(callBack!=null)
                    callBack(true);
            }
            else
            {
                TSingleton<MsgBox>.S.CreateBuilder().SetModal(true).SetOKButtonTitle(TDLanguageTable.Get("UI_OK_BUTTON")).SetCancelButtonTitle(TDLanguageTable.Get("UI_CANCEL_BUTTON")).SetUIStyle(MsgBoxUIStyle.Default).SetTitle(TDLanguageTable.Get("UI_Take_Express")).SetContext(TDLanguageTable.Get("UI_WATCH_AD_SURE")).SetCancelListener(
                    delegate()
                    {
                        callBack(false);
                    }).SetOkListener(
                    delegate()
                    {
                        // OK starts an ad with the first ad name and an alternative, waiting up to
                        // 2 seconds; cancel reports false.
                        AdDisplayer.Builder().SetFirstADName("MainRewardVideo").SetAlternativeAdName("MainInter").SetMaxWaitTime(2f).SetOnAdShowResultCallback(
                        delegate(bool show, bool reward, string rewardID)
                        {
                            // The reward is granted unless the ad was shown and gave no reward.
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
            // Index 0, the scenery, is skipped here; ProcessTipsAction reads it.
            string[] splitAction = mail.GetAction().Split(new char[] { '|' });
            int goldCount = int.Parse(splitAction[1]);
            int specialID1 = int.Parse(splitAction[2]);
            int specialID2 = int.Parse(splitAction[3]);
            int collection = int.Parse(splitAction[4]);


            IDCounter[] addItem;
            // Only a positive collection adds a fourth item, so the -1 written by AddTravelReward
            // yields three.
            if (collection > 0)
            {
                addItem = new IDCounter[4];
                addItem[3] = new IDCounter(collection, 1);
            }
            else
            {
                addItem = new IDCounter[3];
            }
            addItem[0] = new IDCounter(Define.GOLD_ID, goldCount);
            // The specialty counts are rolled here, when the mail is claimed, not when the trip
            // ends.
            addItem[1] = new IDCounter(specialID1, RandomHelper.Range(1, 3));
            addItem[2] = new IDCounter(specialID2, RandomHelper.Range(1, 3));
            DataClassHandler<ItemDB>.data.AddItem2WareHouse(addItem, true);
            // The event carries the gold amount just added.
            TSingleton<EventSystem>.S.Send(EventID.OnBackEarnGoldChange, goldCount);
            ReceiveItemPanel.ShowReceiveItemPanel(mail.GetSenderID(), addItem);
        }

        /// <summary>
        /// Uses only the first field, the scenery ID, to name the place in the back-home message;
        /// the callback is passed on to the tips panel.
        /// </summary>
        public static void ProcessTipsAction(Action<bool> callBack, MailInfo mail)
        {
            string[] splitAction=mail.GetAction().Split(new char[] { '|' });
            string title = null;

            int sceneryID = int.Parse(splitAction[0]);

            string frogName = DataClassHandler<FrogInfo>.data.frogName;
            string sceneryName = TDSceneryTable.GetData(sceneryID).GetName();

            title = TDLanguageTable.GetFormat("TIPS_TITLE_BACKHOME", frogName, sceneryName);
            MessageTipsPanel.ShowMessageTipsPanel(MessageTipsPanel.UIMode.GREED, title, callBack);
        }
    }
}
