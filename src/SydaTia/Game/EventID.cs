/*
 * Numbers the game's events with explicit integer values from 0 to 29. Because each value is
 * written out, reordering the entries does not change any id. The default EventID value, 0, is
 * NONE.
 */
namespace SydaTia.Game
{
    public enum EventID
    {
        /// <summary>
        /// A zero-initialised EventID field reads as NONE, meaning no event.
        /// </summary>
        NONE = 0,
        OnLanguageTableSwitchFinish = 1,
        OnFrogBorn = 2, // 成功出生青蛙
        OnGoldUpdate = 3, // 金币更新
        OnWareHouseItemUpdate = 4, // 仓库道具刷新（背包已解锁该栏）
        OnBuyItemSuccess = 5, //购买道具成功
        OnBagLockStateChange = 6, // 背包栏解锁通知
        OnBagItemUpdate = 7, // 背包道具刷新
        OnMailUpdate = 8, // 邮件刷新
        OnTipsUpdate = 9, // 食谱刷新
        OnLetterUpdate = 10, // 日记刷新
        OnFrogNameChange = 11,
        OnFrogStateChange = 12,
        OnFriendStateChange = 13,
        OnRewardVideoSuccess = 14,
        OnFrogEventOver = 15,
        OnLongestDistanceChange = 16,
        OnTotalDistanceChange = 17,
        OnColdestTemChange = 18,
        OnHottestTemChange = 19,
        OnMountainChange = 20,
        OnBackEarnGoldChange = 21,
        OnTravelBack = 22,
        OnTitleChange = 23,
        OnFrogTitleChange = 24,
        OnLotteryTicketUpdate = 25,
        OnBagSelectItemBack = 26,
        OnClickScreen = 27,
        OnFrogGenderChange = 28,
        OnSignComplete = 29,
    }
}
