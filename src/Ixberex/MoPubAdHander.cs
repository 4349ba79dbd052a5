namespace Ixberex
{
    /// <summary>
    /// Base of the MoPub ad handlers: the ad's name, its ad unit id and its state.
    /// </summary>
    public abstract class MoPubAdHander
    {
        protected string m_ADName;
        protected string m_AdUnitID;
        protected AdState m_AdState;

        protected MoPubAdHander(string adName, MoPubAdsConfig config)
        {
            m_ADName = adName;
            InitAdUnitID(adName);
        }

        /// <summary>
        /// MoPubAdsConfig names no ad units, so an ad's unit id is its name.
        /// </summary>
        protected void InitAdUnitID(string name)
        {
            m_AdUnitID = name;
        }
    }
}
