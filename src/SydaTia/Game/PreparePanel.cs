namespace SydaTia.Game
{
    /// <summary>
    /// Trip preparation. Its view holds the TablePage, which runs with the panel and closes it
    /// through its own close button.
    /// </summary>
    public class PreparePanel : BasePanel
    {
    }
}
