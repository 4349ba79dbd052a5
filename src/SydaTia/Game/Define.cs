/*
 * Shared constants: physics layer numbers, ad placement names, item IDs and the crop limits used
 * by CropsInfo and CropInfo.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class Define
    {
        public const int LAYER_SNAKE = 15;
        public const int LAYER_REWARD = 16;
        public const int LAYER_BLOCK = 17;


        public const string AD_REWARD = "MainRewardVideo";
        public const string AD_MAIN_INTER = "MainInter";
        public const string AD_LARGE_BANNER = "LargeBanner";
        public const string AD_MIDDLE_BANNER = "MiddleBanner";

        public const int GOLD_ID = 1;
        /// <summary>
        /// Passed together with FROG_ID to AddItem2WareHouse when a cover crop is harvested.
        /// </summary>
        public const int COVER_ID = 2;
        public const int FROG_ID = 1;
        public const int LotteryTicket = 233;

        /// <summary>
        /// Length of the crop array built by CropsInfo(bool).
        /// </summary>
        public const int MAX_CROP_COUNT = 30;
        /// <summary>
        /// Growth cap in seconds; a crop at this value is ready to harvest.
        /// </summary>
        public const int MAX_GROWTH_TIME = 360;
        public const int LOTTERY_CONSUME_COUNT = 5;
    }
}
