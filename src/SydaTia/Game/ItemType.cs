using Ixberex;

namespace SydaTia.Game
{ 
    /// <summary>
    /// NONE is 0. Values are ordinal, so inserting a member shifts every later value.
    /// </summary>
    public enum ItemType
    {
        NONE,	
        FOOD,
        PROP,
        LUCKLY,	// 幸运饼
        SPECIALTY, // 特产
        COLLECTION,	// 收藏品
        LOTTERY, // 彩票
        LUCKYPRIZE, //（幸运饼抽奖礼物）（这种道具在后台送出之前，需要在游戏后台新建以及配置好 type类型为“幸运奖励”的道具物品）
        VALUABLE,//绝美宝可梦
    }
}
