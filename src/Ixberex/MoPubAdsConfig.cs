/*
 * Serializable settings for the MoPub adapter: per-platform app IDs, a banner refresh period, and
 * the adapter class name it reports.
 */
using UnityEngine;


namespace Ixberex
{
    [System.Serializable]
    public class MoPubAdsConfig : SDKAdapterConfig
    {
        public MoPubAdsConfig()
        { }

        public string appIDAndroid;
        public string appIDIos;
        public float bannerRefreshDuration = 30.0f;


        public override string adapterClassName
        {
            get { return "Ixberex.MoPubAdsAdapter"; }
        }
    }
}
