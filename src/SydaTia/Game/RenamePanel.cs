/*
 * Renames the frog for gold, at 300 times a rename count capped at 5. The count is read from
 * PlayerPrefs when the UI is initialised and shown as the price; after a paid rename it is
 * incremented and saved.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class RenamePanel : BasePanel 
	{
		[SerializeField] 
		private InputField m_NameInput;
		
		[SerializeField] 
		private Button m_OKButton;
		
		[SerializeField] 
		private Text m_PriceLabel;
		
		private int m_ChangeNameTimes = 1;

		protected override void OnUIInit()
		{
			m_OKButton.onClick.AddListener(OnClickOKButton);

			// Example: stored 3 shows -900; stored 7 is capped to 5 and shows -1500.
			m_ChangeNameTimes = Mathf.Min(PlayerPrefs.GetInt("change_name_key", 1), 5);
			m_PriceLabel.text = "-" + (300 * m_ChangeNameTimes).ToString();
		}

		protected override void OnPanelOpen(params object[] args)
		{
			OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
		}

		protected void OnClickOKButton()
		{
			string name = m_NameInput.text;

			
			// An empty name costs nothing and leaves the panel open.
			if (string.IsNullOrEmpty(name))
			{
				TSingleton<FloatMessage>.S.ShowMsg(TDLanguageTable.Get("TIPS_INVALID_NAME"));
				return;
			}

			if (m_ChangeNameTimes >= 5)
				m_ChangeNameTimes = 5;

			if (DataClassHandler<ItemDB>.data.GetGoldCount() < 300 * m_ChangeNameTimes)
			{
				TSingleton<FloatMessage>.S.ShowMsg(TDLanguageTable.Get("TIPS_UNENOUGH_GOLD"));
				return;
			}

			DataClassHandler<ItemDB>.data.AddGoldCount(-300 * m_ChangeNameTimes);
			// Pre-increment saves the next count, so each rename costs 300 more until the cap.
			PlayerPrefs.SetInt("change_name_key", ++m_ChangeNameTimes);
			DataClassHandler<FrogInfo>.data.SetFrogName(name);
			
			CloseSelfPanel();
		}

	}
}
