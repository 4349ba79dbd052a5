/*
 * Drives the house scene. It wires the link and door buttons, fills the photo frame with letters
 * on open, switches night decorations by the local hour, and hides the in-house objects while the
 * frog is traveling. OnOpen calls PhotoFrame.SetData, sets the night objects, then calls UpdateUI.
 * OnPanelOpen also opens the main top menu as a dependent panel. The door button goes to the yard
 * just like the yard link, and the optional TV button opens a native ad panel from the SDK UI set.
 */
using System;
using Ixberex;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class HousePanel : BasePanel
    {
        [SerializeField]
        private Transform m_StoolRoot;
        [SerializeField]
        private Transform m_BedRoot;
        [SerializeField]
        private Button m_BookMarkLinkButton;
        [SerializeField]
        private Button m_ShopLinkButton;
        [SerializeField]
        private Button m_YardLinkButton;
        [SerializeField]
        private Button m_PrepareLinkButton;
        [SerializeField]
        private PhotoFrame m_PhotoFrame;

        [SerializeField] private GameObject[] m_NightObject;

        [SerializeField] private GameObject[] m_InHouseGameObject;

        [SerializeField]private Button m_DoorButton;

        [SerializeField] private Button m_TVButton;


        protected override void OnUIInit()
        {
            m_BookMarkLinkButton.onClick.AddListener(OnClickBookMarkLinkButton);
            m_ShopLinkButton.onClick.AddListener(OnClickShopLinkButton);
            m_YardLinkButton.onClick.AddListener(OnClickYardLinkButton);
            m_PrepareLinkButton.onClick.AddListener(OnClickPrepareLinkButton);
            m_DoorButton.onClick.AddListener(OnClickYardLinkButton);
            // The TV button may be left unassigned; its listener is added only when it is present.
            if (m_TVButton != null)
            {
                m_TVButton.onClick.AddListener(OnClickTVButton);
            }
            
            
        }

        protected override void OnOpen()
        {
            m_PhotoFrame.SetData(this);
            
            // Night objects are off by day and on otherwise. Under CheckIsDay, hours 6 to 9 and 13
            // to 18 count as day, and hours 10 to 12 and 19 to 5 count as night.
            if (CheckIsDay())
            {
                for (int i = 0; i < m_NightObject.Length; i++)
                {
                    m_NightObject[i].SetActive(false);
                }
            }
            else
            {
                for (int i = 0; i < m_NightObject.Length; i++)
                {
                    m_NightObject[i].SetActive(true);
                }
            }
            UpdateUI();
        }

        protected override void OnPanelOpen(params object[] args)
        {
            this.OpenDependPanel<UIID>(UIID.MainTopMenuPanel);
        }

        protected void OnClickBookMarkLinkButton()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.AlbumPanel);
        }


        protected void OnClickTVButton()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel<SDKUI>(SDKUI.NativeAdPanel,"NativeAd", false);
        }

        protected void UpdateUI()
        {
            // Expects the frog to have a current time event. The Traveling state hides every
            // in-house object, and any other state shows them all.
            FrogState curState = TSingleton<GameplayMgr>.S.frog.GetCurrentTimeEvent().GetFrogState();
            bool isTravel = false;
            if (curState == FrogState.Traveling)
            {
                isTravel = true;
            }

            for (int i = 0; i < m_InHouseGameObject.Length; i++)
            {
                if (isTravel)
                {
                    // While traveling, only objects that are active get switched off. Outside
                    // travel, each object is set active without a check.
                    if (m_InHouseGameObject[i].activeSelf)
                    {
                        m_InHouseGameObject[i].SetActive(false);
                    }
                }
                else
                {
                    m_InHouseGameObject[i].SetActive(true);
                }
                
            }

                
        }

        private bool CheckIsDay()
        {
            int hour = DateTime.Now.Hour;
            // Uses local time. At 11:00, for example, the hour passes the 6 to 18 check but
            // IsHighnoon is true, so the result is night.
            return (hour >= 6 && hour <= 18) && !IsHighnoon() ? true : false;
        }

        private bool IsHighnoon()
        {
            int hour = DateTime.Now.Hour;
            return (hour >= 10 && hour <= 12) ? true : false;
        }
    }
}
