using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// The logo shown while the game starts; GameplayMgr.Active destroys it with the other panels.
    /// </summary>
    public class LogoPanel : AbstractPanel
    {
    }
}
