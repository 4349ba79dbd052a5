using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// Offline income step of the start-up checks. Nothing in the game says what is earned while
    /// away, so there is never anything to show and the step goes on at once.
    /// </summary>
    public class OfflineIncomePanel : AbstractPanel
    {
        /// <summary>
        /// Returns true only when the panel was opened; its close would then continue the checks.
        /// </summary>
        public static bool TryOpenOfflinePanel()
        {
            return false;
        }
    }
}
