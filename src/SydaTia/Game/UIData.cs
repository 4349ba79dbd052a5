/*
 * Declares the game's own gender choices and the ids of all its UI panels.
 */
using Ixberex;

namespace SydaTia.Game
{ 
    /// <summary>
    /// Values are Boy 0, Girl 1 and Unknow 2. GoogleMobileAds.Api.Gender instead uses Unknown 0, so
    /// convert between the two by name.
    /// </summary>
    public enum Gender
    {
        Boy,
        Girl,
        Unknow,
    }

    /// <summary>
    /// Ids follow declaration order, starting with LogoPanel at 0. Inserting or removing an entry
    /// therefore shifts every later panel's value.
    /// </summary>
    public enum UIID
    {
        LogoPanel,
        AchievementPanel,
        AchievementUnlockPanel,
        GiftCongratsPanel,
        YardPanel,
        MailPanel,
        HousePanel,
        ShopPanel,
        ShopRequestDialog,
        PreparePanel,
        RecordPanel,
        BagPanel,
        HandBookPanel,
        AlbumPanel,
        RenamePanel,
        BornPanel,
        PurchasePanel,
        LotteryPanel,
        SingleLineMsgPanel,
        LotteryAnimationPanel,
        LoadingPanel,
        MainTopMenuPanel,
        FrogInfoPanel,
        PhotoShowPanel,
        BornInfoShowPanel,
        TitlePanel,
        ReceiveItemPanel,
        MessageTipsPanel,
        RatePanel,
        WorldMapPanel,
        AchievemnetCompletePanel,
        TravelDiaryPanel,
        IconTagPanel,
        SettingPanel,
        FrogMessagePanel,
        RewardShowPanel,
        GuideTipsPanel,
        HotfixPanel,
        DeleteLetterPanel,
        ChangeSexPanel,
        OfflineIncomePanel,
        SignPanel,
    }
}
