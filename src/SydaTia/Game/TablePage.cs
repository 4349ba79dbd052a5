/*
 * Page showing the table bag: two food, two luck and four prop buttons, each bound to the matching
 * slot of the bag. It refreshes on parameter updates and whenever warehouse or bag items change,
 * and enables the reset button only while the bag holds something. Reset hands the whole bag back
 * through the item manager.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class TablePage : AbstractPage 
	{
		[SerializeField] 
		Button m_CloseButton;

		[SerializeField] 
		Button m_ResetButton;
		[SerializeField]
		ItemButtonHandler[] m_FoodButtons;

		[SerializeField]
		ItemButtonHandler[] m_LuckButtons;

		[SerializeField]
		ItemButtonHandler[] m_PropButtons;

		protected override void OnUIInit()
		{
			m_CloseButton.onClick.AddListener(CloseSelfPanel);
			m_ResetButton.onClick.AddListener (OnResetButtonClick);
		}

		protected override void OnOpen ()
		{
			// Registered on open so the page follows item changes made elsewhere while it is
			// shown.
			RegisterEvent<EventID>(EventID.OnWareHouseItemUpdate,UpdateUI); 
			RegisterEvent<EventID>(EventID.OnBagItemUpdate,UpdateUI);
		}

		protected override void OnParamUpdate()
		{
			// Key 0 stands in for no event when the refresh is called directly.
			UpdateUI (0);
		}

		void OnResetButtonClick()
		{
			ResetAllCell ();
		}

		protected void UpdateAllCells(){
			var data = DataClassHandler<ItemDB>.data;
			var bagItems =data.GetTableBag();
			// Slot i of each bag cell goes to button i, so the arrays need at least 2, 2 and 4
			// entries; every button gets the same 0.6f.
			m_FoodButtons[0].SetItemPair(this,bagItems,bagItems.foodCell.GetItemPair(0),ItemType.FOOD,0.6f);
			m_FoodButtons[1].SetItemPair(this,bagItems,bagItems.foodCell.GetItemPair(1),ItemType.FOOD,0.6f);

			m_LuckButtons[0].SetItemPair(this,bagItems,bagItems.luckyCell.GetItemPair(0),ItemType.LUCKLY,0.6f);
			m_LuckButtons[1].SetItemPair(this,bagItems,bagItems.luckyCell.GetItemPair(1),ItemType.LUCKLY,0.6f);

			m_PropButtons[0].SetItemPair(this,bagItems,bagItems.propCell.GetItemPair(0),ItemType.PROP,0.6f);
			m_PropButtons[1].SetItemPair(this,bagItems,bagItems.propCell.GetItemPair(1),ItemType.PROP,0.6f);
			m_PropButtons[2].SetItemPair(this,bagItems,bagItems.propCell.GetItemPair(2),ItemType.PROP,0.6f);
			m_PropButtons[3].SetItemPair(this,bagItems,bagItems.propCell.GetItemPair(3),ItemType.PROP,0.6f);
		}

		void UpdateUI (int key, params object[] args)
		{
			var bagData = DataClassHandler<ItemDB>.data.GetTableBag ();
			// Reset is disabled while the bag is empty, since there is nothing to hand back.
			if (bagData.GetIsEmpty()) {
				m_ResetButton.interactable = false;
			} else {
				m_ResetButton.interactable = true;	
			}
			UpdateAllCells ();
		}

		public void ResetAllCell(){
			var bagData = DataClassHandler<ItemDB>.data.GetTableBag ();
			TSingleton<GameplayMgr>.S.itemMgr.RebackBagItems(bagData);
		}
	}
}
