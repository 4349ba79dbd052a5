namespace SydaTia.Game
{
    /// <summary>
    /// No explicit values: each state's number is its position from 0, so reordering changes stored
    /// or compared values.
    /// </summary>
    public enum AchievementState
    {
        NONE,   // 无成就
        TRACKING,   // 追踪中
        COMPLATE,   // 已完成
        FINISH, // 已领取
        ALL_FINISH, // 所有阶段已完成
    }
}
