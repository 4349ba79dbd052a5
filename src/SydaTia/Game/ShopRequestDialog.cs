/*
 * Confirm dialog for buying one shop item: opened with the TDItem as first argument, it shows the
 * item's name, its first detail description and how many the warehouse holds. OK buys one unit
 * through the item manager and closes; Cancel just closes.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class ShopRequestDialog : BasePanel 
	{
		#region UI Components

		[SerializeField] 
		private Text m_ItemNameLabel;

		[SerializeField] 
		private Text m_ItemCountLabel;

		[SerializeField] 
		private Text m_MsgLabel;

		[SerializeField] 
		private Button m_OKButton;

		[SerializeField] 
		private Button m_CancelButton;
		#endregion
			
		private TDItem m_Data;
			
		protected override void OnUIInit()
		{
			m_OKButton.onClick.AddListener (OnClickOKButton);
			m_CancelButton.onClick.AddListener (OnClickCancelButton);
		}

		protected override void OnPanelOpen (params object[] args)
		{
			// Opened without an item, it closes at once and leaves m_Data unset.
			if (args == null || args.Length == 0) {
				CloseSelfPanel();
				return;
			}
			m_Data = args [0] as TDItem;
			m_ItemNameLabel.text = m_Data.GetName ();
			var itemPair = DataClassHandler<ItemDB>.data.FindWareHouseItemPair (m_Data.id);
			// Stays 0 when the warehouse has no entry for this item.
			int count = 0;
			if (itemPair != null) {
				count = itemPair.GetItemCount ();
			}
			m_MsgLabel.text = m_Data.GetItemDetailDesc (1);
			m_ItemCountLabel.text = TDLanguageTable.GetFormat ("UI_SHOPREQUEST_COUNT", count);

		}


		protected void OnClickOKButton(){
			// The count of 1 is fixed; gold was checked by the shop cell before this dialog
			// opened.
			TSingleton<GameplayMgr>.S.itemMgr.BuyItem(m_Data.id, 1);
			CloseSelfPanel ();
		}

		protected void OnClickCancelButton()
		{
			CloseSelfPanel ();
		}
	}
}
