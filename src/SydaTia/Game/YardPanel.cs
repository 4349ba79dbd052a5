/*
 * Drives the yard screen. On init it collects the clover items under the leaf root, wires the
 * buttons and picks day or night sprites from the local hour. On each open it checks remote config
 * for a newer app build, subscribes to the frog-born and mail-update events and switches between
 * fireflies at night and the leaf flyer by day. On panel open it opens the top menu panel,
 * refreshes the UI and starts the state checker. Receiving harvests every clover, either directly
 * when the remove-ads pref is 1 or after a rewarded ad succeeds.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using Ixberex;

namespace SydaTia.Game
{
    public class YardPanel : BasePanel
    {
        [SerializeField]
        private GameObject m_MenuRoot;
        [SerializeField]
        private Button m_MailButton;
        [SerializeField]
        private Transform m_LeafRoot;
        [SerializeField]
        private Image m_DayBG;
        [SerializeField]
        private Image m_Bridge;
        [SerializeField]
        private Button m_ShopButton;
        [SerializeField]
        private Button m_HouseButton;
        [SerializeField]
        private GameObject m_MailTag;
        [SerializeField]
        private Transform m_WorldUIRoot;
        [SerializeField]
        private Button m_DoorButton;
        [SerializeField]
        private Button m_RateButton;
        [SerializeField]
        private GameObject m_FireFliesParticle;
        [SerializeField]
        private GameObject m_LeafFlyer;
        /// <summary>
        /// Collected in OnUIInit, and the update and harvest loops iterate it, so it must be filled
        /// before UpdateUI runs.
        /// </summary>
        private CloverItem[] m_CloverItems;
        [SerializeField]
        private Button m_ReciveButton;
        private int m_ReadyCloverCount;
        /// <summary>
        /// Reloaded by UpdateClovers just before the clover items are refreshed, so GetCropInfo
        /// returns current data during that loop.
        /// </summary>
        protected CropInfo[] m_CropsInfoArray;

        public Camera mainCamera
        {
            get
            {
                // Camera.current is the camera rendering at the moment of the call, so the result
                // depends on when this getter is read.
                return Camera.current;
            }
        }

        public Transform worldUIRoot
        {
            get
            {
                return m_WorldUIRoot;
            }
        }

        protected override void OnUIInit()
        {
            m_CloseSelf = false;
            m_CloverItems = m_LeafRoot.transform.GetComponentsInChildren<CloverItem>();
            m_MailButton.onClick.AddListener(OnClickMailLinkButton);
            m_ShopButton.onClick.AddListener(OnClickShopLinkButton);
            m_HouseButton.onClick.AddListener(OnClickHouseLinkButton);
            // The door and house buttons share one handler.
            m_DoorButton.onClick.AddListener(OnClickHouseLinkButton);
            m_RateButton.onClick.AddListener(OnClickRateButton);
            if (m_ReciveButton != null)
            {
                m_ReciveButton.onClick.AddListener(OnClickReceiveButton);
            }

            // The background is picked here, while the firefly effect is toggled in OnOpen, so
            // both use CheckIsDay at different times.
            if (CheckIsDay())
            {
                m_DayBG.sprite = FindSprite("yard_day", true);
                if (m_Bridge != null)
                {
                    m_Bridge.sprite = FindSprite("yard_bridge_day", true);
                }
            }
            else
            {
                m_DayBG.sprite = FindSprite("yard_night", true);
                if (m_Bridge != null)
                {
                    m_Bridge.sprite = FindSprite("yard_bridge_night", true);
                }
            }
        }

        private void OnClickReceiveButton()
        {
            // Only a stored 1 skips the ad; the default 0 or any other value goes through the ad
            // path.
            if (PlayerPrefs.GetInt("remove_all_ad_key", 0) == 1)
            {
                OnButtonReceive();
            }
            else
            {
                // Asks for the rewarded video first, with the alternative ad name as fallback,
                // waiting up to 5 seconds; the result arrives in OnRewardShowCallBack.
                AdDisplayer.Builder()
                    .SetFirstADName("MainRewardVideo")
                    .SetAlternativeAdName("MainInter")
                    .SetMaxWaitTime(5f)
                    .SetOnAdShowResultCallback(OnRewardShowCallBack)
                    .Show();
            }
        }

        private void OnRewardShowCallBack(bool isShowSuccess, bool isRewardSuccess, string rewardID)
        {
            // The harvest needs both the ad shown and the reward granted; any failure does
            // nothing, and rewardID is not used.
            if (isShowSuccess && isRewardSuccess)
            {
                OnButtonReceive();
            }
        }

        private void OnClickRateButton()
        {
            UIMgr.S.OpenPanel(UIID.RatePanel);
        }

        protected override void OnOpen()
        {
            CheckAppConfig();
            RegisterEvent(EventID.OnFrogBorn, UpdateUI);
            RegisterEvent(EventID.OnMailUpdate, UpdateMailTag);

            // At night fireflies go on and the leaf flyer off, then it returns early; by day the
            // reverse applies.
            if (!CheckIsDay())
            {
                m_FireFliesParticle.SetActive(true);
                if (m_LeafFlyer != null)
                {
                    m_LeafFlyer.SetActive(false);
                }
                return;
            }

            m_FireFliesParticle.SetActive(false);
            if (m_LeafFlyer != null)
            {
                m_LeafFlyer.SetActive(true);
            }
        }

        protected override void OnPanelOpen(params object[] args)
        {
            OpenDependPanel(UIID.MainTopMenuPanel);
            // UpdateUI ignores key and args, so the same method also serves as the OnFrogBorn
            // handler.
            UpdateUI(0);
            StateChecker.S.StartChecker();
        }

        private void UpdateUI(int key, params object[] args)
        {
            if (DataClassHandler<FrogInfo>.data.GetIsBorn())
            {
                UpdateUIAsActiveMode();
            }
            else
            {
                UpdateUIAsUnBornMode();
            }
            // Clovers are refreshed in both born and unborn modes.
            UpdateClovers();
        }

        private void UpdateUIAsUnBornMode()
        {
            m_MenuRoot.gameObject.SetActive(false);
            m_MailTag.gameObject.SetActive(false);
        }

        private void UpdateUIAsActiveMode()
        {
            m_MenuRoot.gameObject.SetActive(true);
            UpdateMailTag(0);
        }

        private void UpdateMailTag(int key, params object[] args)
        {
            m_MailTag.SetActive(DataClassHandler<ActiveInfo>.data.GetHasMail());
        }

        private bool CheckIsDay()
        {
            int hour = DateTime.Now.Hour;
            // Both bounds are inclusive, so 6:00 through 18:59 count as day: hour 18 gives day,
            // while 19 and 5 give night.
            return hour >= 6 && hour <= 18;
        }

        private void UpdateClovers()
        {
            // This call runs before the crop array is read, so whatever it changes is reflected in
            // the data passed to the clover items.
            GameplayMgr.S.activeMgr.Active();
            m_CropsInfoArray = DataClassHandler<ActiveInfo>.data.GetCropsInfo().GetCropInfoArray();
            for (int i = 0; i < m_CloverItems.Length; i++)
            {
                m_CloverItems[i].UpdateCropInfo(this);
            }
        }

        public CropInfo GetCropInfo(int index)
        {
            // Valid only after UpdateClovers has filled the array; an index outside it throws
            // IndexOutOfRangeException.
            return m_CropsInfoArray[index];
        }

        private void CheckAppConfig()
        {
            bool hasNewVersion = RemoteConfigMgr.S.CheckAppHasNewVersion();
            if (hasNewVersion)
            {
                Log.i("HAS NEW VISION");
                // Finding a new version opens the hotfix panel, but OnOpen still goes on to
                // register its events.
                UIMgr.S.OpenPanel(UIID.HotfixPanel);
                return;
            }
            Log.i("NO NEW VISION");
        }

        private void GetReadyCloverCount()
        {
            m_ReadyCloverCount = 0;
            for (int i = 0; i < m_CloverItems.Length; i++)
            {
                if (m_CloverItems[i].cropInfo.GetIsReady())
                {
                    m_ReadyCloverCount++;
                }
            }
        }

        private void OnButtonReceive()
        {
            for (int i = 0; i < m_CloverItems.Length; i++)
            {
                // Readiness is not checked here; each CloverItem decides what HarvestCrop does.
                m_CloverItems[i].HarvestCrop();
            }
        }
    }
}
