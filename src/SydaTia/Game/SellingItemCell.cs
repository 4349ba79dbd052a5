/*
 * List cell for one purchase entry: SetData fills the gold amount, price text, recommended badge
 * and service text key, and the button hands the entry to PurchaseMgr.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
	public class SellingItemCell : UListItemView {

		[SerializeField]
		Text m_GoldCount;
		[SerializeField]
		Text m_SellingPrice;
		[SerializeField]
		Button m_Button;
		[SerializeField]
		Transform m_RecommandTransform;
		[SerializeField]
		AutoTranslation m_SellServices;

		TDPurchase m_Data;

		void Awake(){
			m_Button.onClick.AddListener (OnClickButton);
		}

		public void SetData(TDPurchase data){
			m_Data = data;
			m_GoldCount.text = m_Data.itemNum.ToString ();
			// Prefers the store's localized price string; without one it formats the table price
			// with UI_PURCHASETITLE.
			if (string.IsNullOrEmpty (m_Data.localPriceString)) {
				m_SellingPrice.text = TDLanguageTable.GetFormat ("UI_PURCHASETITLE", m_Data.price);
			} else {
				m_SellingPrice.text = m_Data.localPriceString;
			}
			if (m_Data.GetPurchaseState() == PurchaseState.RECOMMAND) {
				m_RecommandTransform.gameObject.SetActive (true);
			}
			// Only ids p5 and p6 change the service text key.
			if (m_Data.id == "p5") {
				m_SellServices.SetKey ("UI_NO_ADS");
			} else if(m_Data.id == "p6") {
				m_SellServices.SetKey ("UI_NO_All_ADS");
			}
		}

		protected void OnClickButton(){
			// Clicks are ignored while PurchaseMgr reports it is not ready.
			if (TMonoSingleton<PurchaseMgr>.S.IsPurchaseReady) {
				TMonoSingleton<PurchaseMgr>.S.DoPurchase (m_Data);
			}

		}
	}
}
