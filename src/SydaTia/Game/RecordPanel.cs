/*
 * Hub panel with three buttons: one closes it, the others open the handbook or album panel through
 * UIMgr.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class RecordPanel : BasePanel 
	{
		[SerializeField] 
		private Button m_CloseButton;
		
		[SerializeField] 
		private Button m_HandBookButton;
		
		[SerializeField] 
		private Button m_AlbumButton;


		
		protected override void OnUIInit()
		{
			m_CloseButton.onClick.AddListener(CloseSelfPanel);
			m_HandBookButton.onClick.AddListener(OnHandBookButtonClick);
			m_AlbumButton.onClick.AddListener(OnAlbumButtonClick);
		}

		private void OnHandBookButtonClick()
		{
			// This panel does not close itself before opening the handbook or album.
			TMonoSingleton<UIMgr>.S.OpenPanel(UIID.HandBookPanel);
		}

		private void OnAlbumButtonClick()
		{
			TMonoSingleton<UIMgr>.S.OpenPanel(UIID.AlbumPanel);
		}
	}
}
