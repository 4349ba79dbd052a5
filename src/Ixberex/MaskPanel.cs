namespace Ixberex
{
    /// <summary>
    /// The backdrop that a panel opens under itself as a depend panel; it closes with that panel.
    /// </summary>
    public class MaskPanel : AbstractPanel
    {
    }
}
