/*
 * Asks the player to rate the game, putting the frog's current name into the localized
 * description; OK opens the store rating page and Cancel closes the panel.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class RatePanel : AbstractPanel 
	{
		[SerializeField] 
		private Text m_Text;
		
		[SerializeField] 
		private Button m_OkButton;
		
		[SerializeField] 
		private Button m_CancelButton;

		private TDLanguage m_Desc;

		protected override void OnUIInit()
		{
			m_OkButton.onClick.AddListener(OnOkButtonClick);
			m_CancelButton.onClick.AddListener(OnCancelButtonClick);
		}

		protected override void OnOpen()
		{
			// Filled on every open, so a renamed frog shows its new name.
			m_Text.text = string.Format(TDLanguageTable.Get("RATE_DESC"), DataClassHandler<FrogInfo>.data.GetFrogName());
		}

		private void OnCancelButtonClick()
		{
			CloseSelfPanel();
		}

		private void OnOkButtonClick()
		{
			// The panel stays open after OK; only Cancel closes it.
			TSingleton<SocialMgr>.S.OpenMarketRatePage();
		}
	}
}
