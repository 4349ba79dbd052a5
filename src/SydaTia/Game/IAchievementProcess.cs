namespace SydaTia.Game
{
    /// <summary>
    /// Marks an achievement process. Callers reach processes through AbstractAchievementProcess, so
    /// nothing is declared here.
    /// </summary>
    public interface IAchievementProcess
    {
    }
}
