/*
 * One shop item cell, holding its parent ShopPanel and item after SetData. UpdateUI shows the
 * price or sold-out text, the name, a highlight when the item equals the panel's selected data,
 * and the icon found through the panel. A first click selects the cell; clicking the selected cell
 * again opens the confirm dialog if the player has enough gold, or a not-enough-gold message.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
	public class ShopPanelItemCell : IUListItemView 
	{
		#region UI Components

		[SerializeField] 
		private Text m_NameLabel;

		[SerializeField] 
		private Text m_GoldLabel;

		[SerializeField] 
		private Text m_SoltOutLabel;

		[SerializeField] 
		private GameObject m_SelectImage;

		[SerializeField] 
		private Button m_Button;

		[SerializeField] 
		private Image m_Icon;

		#endregion

		private ShopPanel m_ParentPanel;
		
		private TDItem m_ItemData;

		public TDItem itemData{
			get{
				return m_ItemData;
			}
		}

		void Awake() {
			m_Button.onClick.AddListener(OnClickCell);
		}

		public void SetData(ShopPanel panel,TDItem itemData)
		{
			m_ParentPanel = panel;
			m_ItemData = itemData;
		
			UpdateUI ();
		}
	

		public void UpdateUI(){
			// A cell without data is left as it is; m_ParentPanel is also unset until SetData.
			if (m_ItemData == null) {
				return;
			}
			if (IsSoldOut ()) {
				m_GoldLabel.gameObject.SetActive(false);
				m_SoltOutLabel.gameObject.SetActive(true);
			} else {
				m_GoldLabel.gameObject.SetActive(true);
				m_SoltOutLabel.gameObject.SetActive(false);
				m_GoldLabel.text = m_ItemData.price.ToString();
			}
			m_NameLabel.text = m_ItemData.GetName();

			if (m_ParentPanel.selectData == m_ItemData) {
				m_SelectImage.SetActive (true);
			} else {
				m_SelectImage.SetActive (false);
			}

			m_Icon.sprite = m_ParentPanel.FindSprite (m_ItemData.icon ,true);

			m_Icon.SetNativeSize ();
		}

		/// <summary>
		/// Only non-consumable items can be sold out, once the player owns one; consumables always
		/// return false.
		/// </summary>
		protected bool IsSoldOut() {
			if (! m_ItemData.isConsume) {
				return DataClassHandler<ItemDB>.data.CheckHasItem (m_ItemData.id);
			}
			return false;
		}

		
		
		protected void OnClickCell()
		{
			
			if (m_ParentPanel.selectCell == this) {// re-confirm
				
				if (IsSoldOut ()) {
					return;
				}
				if (DataClassHandler<ItemDB>.data.GetGoldCount() >= m_ItemData.price) {
					// The item goes as the dialog's first argument, which
					// ShopRequestDialog.OnPanelOpen reads.
					TMonoSingleton<UIMgr>.S.OpenPanel(UIID.ShopRequestDialog,m_ItemData);	
				} else {
					TMonoSingleton<UIMgr>.S.OpenPanel(UIID.SingleLineMsgPanel,TDLanguageTable.Get("TIPS_UNENOUGH_GOLD"));
				}
				
			} else {
				
				// Selection goes through the panel's setter, which refreshes both cells and the
				// description.
				m_ParentPanel.selectCell = this;
			}
		}

	
	}
}
