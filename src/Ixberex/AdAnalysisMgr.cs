namespace Ixberex
{
    /// <summary>
    /// Ad statistics, counted up by the ad handlers.
    /// </summary>
    public class AdAnalysisMgr : TSingleton<AdAnalysisMgr>
    {
        public int bannerLoadCount { get; set; }
        public int bannerClickCount { get; set; }
        public int interstitialLoadCount { get; set; }
        public int interstitialClickCount { get; set; }
        public int rewardVideoLoadCount { get; set; }
        public int rewardVideoSuccessCount { get; set; }
    }
}
