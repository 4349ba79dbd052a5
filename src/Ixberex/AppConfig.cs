using System;

namespace Ixberex
{
    /// <summary>
    /// App-wide settings. No key ships with this build, so the WeMob values stay empty.
    /// </summary>
    public class AppConfig : TSingleton<AppConfig>
    {
        public string WeMobAppkey { get; } = string.Empty;
        public string WeMobChannelID { get; } = string.Empty;

        public void InitAppConfig()
        {
            Log.i("Init[AppConfig]");
        }
    }

    /// <summary>
    /// Settings of the SDKs; each SDK's config is off until enabled.
    /// </summary>
    public class SDKConfig : TSingleton<SDKConfig>
    {
        public BuglyConfig buglyConfig { get; } = new BuglyConfig();
    }

    [Serializable]
    public abstract class SDKAdapterConfig
    {
        public bool isEnable;
        public bool isDebugMode;

        /// <summary>
        /// Full type name of the adapter AdsMgr creates for this config; null when it has none.
        /// </summary>
        public virtual string adapterClassName
        {
            get { return null; }
        }
    }

    public class SecurityMgr
    {
        public void DoSecurityChecker()
        {
            // Nothing in the project says what is checked, so no check is made.
        }
    }

    /// <summary>
    /// Analytics: events are only logged.
    /// </summary>
    public class DataAnalysisMgr : TSingleton<DataAnalysisMgr>
    {
        public void Init()
        {
            Log.i("Init[DataAnalysisMgr]");
        }
    }
}
