namespace Ixberex
{
    /// <summary>
    /// A page registered with UIDataTable.AddPageData: a view UIMgr opens like a panel, with
    /// one instance, in the lowest layer.
    /// </summary>
    public class PageData
    {
        /// <summary>
        /// Format of the view path; {0} takes the registered path.
        /// </summary>
        public static string PREFIX_PATH { get; set; }

        /// <summary>
        /// The registered path with the prefix, e.g. "Resources/UI/Panels/Game/IconTagPanel".
        /// </summary>
        public readonly string path;

        public PageData(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// The path Resources.Load takes: without the leading "Resources/".
        /// </summary>
        public string resPath
        {
            get { return path.StartsWith("Resources/") ? path.Substring("Resources/".Length) : path; }
        }
    }
}
