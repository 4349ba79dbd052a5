namespace Ixberex
{
    /// <summary>
    /// A panel registered with UIDataTable.AddPanelData.
    /// </summary>
    public class PanelData : PageData
    {
        /// <summary>
        /// Format of the view path; {0} takes the registered path.
        /// </summary>
        public static new string PREFIX_PATH { get; set; }

        /// <summary>
        /// One instance at most: opening it again re-opens the open one. Otherwise every open
        /// makes a new panel.
        /// </summary>
        public readonly bool isSingleton;

        /// <summary>
        /// Panels of a higher layer stay above those of a lower one (0 for the game panels, 1 for
        /// messages and masks).
        /// </summary>
        public readonly int sortLayer;

        public PanelData(string path, bool isSingleton, int sortLayer) : base(path)
        {
            this.isSingleton = isSingleton;
            this.sortLayer = sortLayer;
        }
    }
}
