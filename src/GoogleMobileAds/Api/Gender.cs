using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Not the game's SydaTia.Game.Gender: here Unknown is 0, but there Boy is 0. Map by name, not
    /// by casting.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
