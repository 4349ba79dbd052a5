/*
 * Bridges to the WeMob Android SDK through Unity's Java interop: it resolves and caches the
 * current Unity activity, the SDK class and the SDK's instance, then sets the app key and channel
 * from AppConfig and initialises the SDK with the activity.
 */
using UnityEngine;


namespace Ixberex
{
    public class WeMob : TSingleton<WeMob>
    {
        AndroidJavaObject m_ActivityObject;

        public AndroidJavaObject activityObject
        {
            get
            {
                // Read once from UnityPlayer's static currentActivity field, then cached for later
                // reads.
                if (m_ActivityObject == null)
                {
                    AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    m_ActivityObject = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
                }
                return m_ActivityObject;
            }
        }

        AndroidJavaClass m_SdkClass;
        AndroidJavaObject m_SdkInstanceObject;

        public AndroidJavaObject SDKInstanceObject
        {
            get
            {
                if (m_SdkInstanceObject == null)
                {

                    // Reading SdkClass creates the Java class handle first if it is not cached
                    // yet.
                    m_SdkInstanceObject = SdkClass.CallStatic<AndroidJavaObject>("instance");
                }
                return m_SdkInstanceObject;
            }
        }

        public AndroidJavaClass SdkClass
        {
            get
            {
                if (m_SdkClass == null)
                {
                    m_SdkClass = new AndroidJavaClass("com.wemob.ads.Sdk");
                }
                return m_SdkClass;
            }
        }

        public void Init()
        {
            // On every other platform Init does nothing.
            if (Application.platform == RuntimePlatform.Android)
            {

                // Key and channel are set on the instance before init is called with the activity.
                SDKInstanceObject.Call("setAppKey", AppConfig.S.WeMobAppkey);
                SDKInstanceObject.Call("setChannelId", AppConfig.S.WeMobChannelID);

                SDKInstanceObject.Call("init", activityObject);
            }
        }
    }
}
