using System;
using System.Reflection;
using SydaTia.Game;

namespace Ixberex
{
    /// <summary>
    /// The game's side of purchases: starts the purchase manager, runs purchase services and shows
    /// the free reward video.
    /// </summary>
    public class PurchaseModule : TSingleton<PurchaseModule>
    {
        public void Init()
        {
            TMonoSingleton<PurchaseMgr>.S.Init();
        }

        /// <summary>
        /// Calls the public static method methodName of the class with the full name className, a
        /// class of the game's own assembly.
        /// </summary>
        public void PurchaseService(string className, string methodName, object[] args)
        {
            Type.GetType(className).GetMethod(methodName, BindingFlags.Public | BindingFlags.Static).Invoke(null, args);
        }

        /// <summary>
        /// Shows the main reward video; a rewarded one grants the REWARD_GOLD_COUNT const in gold and
        /// sends EventID.OnRewardVideoSuccess.
        /// </summary>
        public void ShowRewardVideo()
        {
            AdDisplayer.Builder()
                .SetFirstADName(Define.AD_REWARD)
                .SetMaxWaitTime(5f)
                .SetOnAdShowResultCallback(OnRewardVideoResult)
                .Show();
        }

        private void OnRewardVideoResult(bool isShow, bool isReward, string rewardID)
        {
            if (isReward)
            {
                DataClassHandler<ItemDB>.data.AddGoldCount(int.Parse(TDConstTable.QueryString(ConstType.REWARD_GOLD_COUNT)));
                TSingleton<EventSystem>.S.Send(EventID.OnRewardVideoSuccess);
            }
        }
    }
}
