/*
 * Weekly sign-in panel. On UI init it pairs each DayItem child with the TDSign row at the same
 * index and sets the button label from SignSystem's week state. A sign click, while signing is
 * allowed and Sign() succeeds, adds that day's reward to the cache house. It then sends
 * OnSignComplete so every DayItem refreshes its signed mark, and relabels the button. A click
 * after signing closes the panel, and closing starts the StateChecker.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Ixberex;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class DayItem : MonoBehaviour
    {
        [SerializeField] private Text m_ItemCountLabel;
        [SerializeField] private Image m_SignedImage;
        [SerializeField] private Image m_ItemIcon;
        [SerializeField] private Text m_DayLabel;

        private TDSign m_data;
        private SignPanel m_SignPanel;

        void Awake()
        {
            TSingleton<EventSystem>.S.Register(EventID.OnSignComplete, UpdateUI);
        }

        public void SetData(TDSign data, SignPanel signPanel)
        {
            m_data = data;
            m_SignPanel = signPanel;
            // UpdateUI does not read its arguments, so the 0 only fills the event-handler
            // signature.
            UpdateUI(0);
        }

        void UpdateUI(int key, params object[] param)
        {
            m_ItemIcon.sprite = m_SignPanel.FindSprite(TDItemTable.GetData(m_data.itemID).icon);
            m_ItemCountLabel.text = "× " + m_data.goldCount;
            m_DayLabel.text = TDLanguageTable.Get(string.Format("UI_SignDay_{0}", m_data.id));

            // Day ids are compared as id - 1, so day id 3 shows signed once lastSignIndex is 2 or
            // more.
            if (TSingleton<SignSystem>.S.weekSignState.lastSignIndex >= m_data.id - 1)
            {
                m_SignedImage.gameObject.SetActive(true);
            }
            else
            {
                m_SignedImage.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Removes the handler added in Awake so OnSignComplete no longer reaches a destroyed item.
        /// </summary>
        void OnDestroy()
        {
            TSingleton<EventSystem>.S.UnRegister(EventID.OnSignComplete, UpdateUI);
        }
    }

    public class SignPanel : AbstractPanel
    {
        [SerializeField] private Button m_SignButton;
        [SerializeField] private Button m_CloseButton;
        [SerializeField] private Transform m_DayRoot;
        [SerializeField] private AutoTranslation m_ButtonLabel;

        private DayItem[] m_DayItemList;
        private List<TDSign> m_SignList;

        public static bool CheckIsSignAble()
        {
            return TSingleton<SignSystem>.S.weekSignState.isSignAble;
        }

        protected override void OnPanelOpen(params object[] args)
        {
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
            UpdateUI();
        }

        protected override void OnUIInit()
        {
            m_DayItemList = m_DayRoot.GetComponentsInChildren<DayItem>();
            m_SignList = TDSignTable.dataList;

            // Needs at least as many TDSign rows as DayItem children, since row i feeds item i.
            for (int i = 0; i < m_DayItemList.Length; i++)
            {
                m_DayItemList[i].SetData(m_SignList[i], this);
            }

            m_SignButton.onClick.AddListener(OnClickSignButton);
            m_CloseButton.onClick.AddListener(OnClickCancelButton);

            if (IsSignIn())
            {
                m_ButtonLabel.SetKey("UI_CheckedIn");
            }
            else
            {
                m_ButtonLabel.SetKey("UI_UnSign");
            }
        }

        void OnClickCancelButton()
        {
            CloseSelfPanel();
        }

        void OnClickSignButton()
        {
            if (IsSignIn() == false)
            {
                if (TSingleton<SignSystem>.S.weekSignState.Sign())
                {
                    // The reward item id and count come from the row at lastSignIndex as it stands
                    // after Sign() returns.
                    DataClassHandler<ItemDB>.data.AddItem2CacheHouse(
                        m_SignList[TSingleton<SignSystem>.S.weekSignState.lastSignIndex].itemID,
                        m_SignList[TSingleton<SignSystem>.S.weekSignState.lastSignIndex].goldCount, false);

                    TSingleton<EventSystem>.S.Send(EventID.OnSignComplete);

                    m_ButtonLabel.SetKey("UI_CheckedIn");
                }
            }
            else
            {
                CloseSelfPanel();
            }
        }

        /// <summary>
        /// Counts as signed in whenever isSignAble is false.
        /// </summary>
        bool IsSignIn()
        {
            return !TSingleton<SignSystem>.S.weekSignState.isSignAble;
        }

        void UpdateSignState(int index)
        {
            
        }

        void UpdateUI()
        {
            for (int i = 0; i < m_DayItemList.Length; i++)
            {
                UpdateSignState(i);
            }
        }

        void OnCancelButtonClick()
        {
            CloseSelfPanel();
        }

        protected override void OnClose()
        {
            TSingleton<StateChecker>.S.StartChecker();
        }
    }
}
