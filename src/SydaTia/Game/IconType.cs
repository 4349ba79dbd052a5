namespace SydaTia.Game
{
    /// <summary>
    /// VALUABLE is 0 here but 8 in ItemType. Map by name, not by casting.
    /// </summary>
    public enum IconType
    {
        VALUABLE,		//绝美宝可梦
        COLLECTION,		//城市收集家
        SPECIALITY,		//微笑幸运鱼
    }
}
