using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class ChangeSexPanel : AbstractPanel
    {
        [SerializeField]
        private Button m_OKButton;

        [SerializeField]
        private Text m_PriceLabel;

        private int m_ChangeSexCount;

        protected override void OnUIInit()
        {
            // The stored count starts at 1, so the first change is priced 500 and the second 1000;
            // from the third on the price stays 1500.
            m_ChangeSexCount = Mathf.Min(PlayerPrefs.GetInt("change_sex_key", 1), 3);
            m_PriceLabel.text = "-" + (500 * m_ChangeSexCount);
            m_OKButton.onClick.AddListener(OnOKButtonClick);
        }

        void OnOKButtonClick()
        {  
            if(DataClassHandler<ItemDB>.data.GetGoldCount() < (500 * m_ChangeSexCount))
            {
                TSingleton<FloatMessage>.S.ShowMsg(TDLanguageTable.Get("TIPS_UNENOUGH_GOLD"));
                return;
            }
            // From the third change on, the charge stays at 1500; the stored counter stops at 4,
            // which reads back as 3.
            if(m_ChangeSexCount >= 3)
            {
                m_ChangeSexCount = 3;
            }

            DataClassHandler<ItemDB>.data.AddGoldCount(-500 * m_ChangeSexCount);
            PlayerPrefs.SetInt("change_sex_key", ++m_ChangeSexCount);
            // Gender flips between 0 and 1. Any value other than 0 becomes 0.
            if(DataClassHandler<FrogInfo>.data.GetGender() == 0)
            {
                DataClassHandler<FrogInfo>.data.SetGender(1);
            }
            else
            {
                DataClassHandler<FrogInfo>.data.SetGender(0);
            }

            CloseSelfPanel();
        }
    }
}
