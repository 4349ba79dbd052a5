/*
 * Shop with one list view per tab, each tab showing shop items of one item type sorted by price. A
 * tab change, by toggle or by the previous and next buttons that wrap around, goes through
 * SwitchToggleIndex, which builds and caches that tab's filtered list on first use, shows only the
 * matching list view and sets its count. Cells render through OnCellRenderer and select through
 * selectCell, which refreshes the old and new cells and the description labels. Each OnPanelOpen
 * copies the item table again, clears the tab cache and starts on tab 0.
 */
using System;
using System.Collections.Generic;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public partial class ShopPanel : BasePanel 
	{
		#region UI Components

		[SerializeField] 
		private Text m_GoldLabel;

		[SerializeField] 
		private Button m_AddGoldButton;
		
		/// <summary>
		/// Toggle View，只有一个显示，其余全部隐藏
		/// 
		/// </summary>
		[SerializeField] 
		private IUListView[] m_AllListViews;

		[SerializeField] 
		private Transform m_ItemDescRoot;

		[SerializeField] 
		private Text[] m_ItemDescLabels;

		[SerializeField] 
		private Button m_NextPageButton;

		[SerializeField] 
		private Button m_LastPageButton;

		[SerializeField] 
		private ToggleGroup m_ToggleGroup;

		[SerializeField] 
		private Toggle[] m_Toggles;

		#endregion


		#region Links
		[SerializeField]
		Button m_YardLinkButton;
		[SerializeField]
		Button m_HouseLinkButton;
		[SerializeField]
		Button m_LotteryLinkButton;

		#endregion
		#region Data
		/// <summary>
		/// Copy of TDItemTable.dataList taken on each panel open.
		/// </summary>
		private List<TDItem> m_ItemsData;

		/// <summary>
		/// Per-tab cache of filtered lists, indexed like m_Toggles; an entry stays null until that
		/// tab is first shown.
		/// </summary>
		private List<TDItem>[] m_ItemDataArray;

		/// <summary>
		/// List now rendered; OnCellRenderer indexes into it by cell index.
		/// </summary>
		private List<TDItem> m_CurrentDataArray;

		private IUListView m_CurrentListView;

		/// <summary>
		/// -1 before the first switch, so SwitchToggleIndex(0) is not skipped as unchanged.
		/// </summary>
		private int m_ToggleIndex = -1;

		private int m_PageCount;

		/// <summary>
		/// Item type shown by each tab: tab i keeps items whose itemType equals TOGGLE_ID[i].
		/// </summary>
		private static int[] TOGGLE_ID = new int[] {1, 2, 3};

		protected ShopPanelItemCell m_SelectCell;
		protected TDItem m_SelectData;

		#endregion
	

		public TDItem selectData{
			get {
				return m_SelectData;
			}
		}
		
		public ShopPanelItemCell selectCell
		{
			get{
				return m_SelectCell;
			}
			set{
				// Assigning the same cell again triggers no refresh.
				if (m_SelectCell == value) {
					return;
				}

				var last = m_SelectCell;

				m_SelectCell = value;

				// m_SelectData changes only for a non-null cell; setting null keeps the last data.
				if (m_SelectCell != null) {
					m_SelectData = m_SelectCell.itemData;
					m_SelectCell.UpdateUI ();
				}	

				// The old cell is refreshed after the new data is stored, because UpdateUI
				// compares its item with selectData to draw the highlight.
				if (last != null) {
					last.UpdateUI (); 	
				}
				UpdateSelectItemDesc ();
			}
		}

		int toggleIndex {
			get {
				return m_ToggleIndex;
			}
			set {
				// Clamped into the toggle range, e.g. 5 with three toggles becomes 2.
				int index = Mathf.Clamp (value, 0, this.m_Toggles.Length - 1);
				SwitchToggleIndex (index);
			}
		}


		protected override void OnUIInit()
		{
			m_AddGoldButton.onClick.AddListener(OnClickPurchaseLinkButton);
			m_YardLinkButton.onClick.AddListener(OnClickYardLinkButton);
			m_HouseLinkButton.onClick.AddListener(OnClickHouseLinkButton);
			m_LotteryLinkButton.onClick.AddListener(OnClickLotteryLinkButton);

			m_NextPageButton.onClick.AddListener(OnClickNextPageButton);
			m_LastPageButton.onClick.AddListener(OnClickLastPageButton);


			for (int i = 0; i < m_Toggles.Length; i++) {
				int index = i;
				m_Toggles [i].onValueChanged.AddListener (delegate(bool result) {
					if(result){
						SwitchToggleIndex(index);
					}
				});
			}

			// The add-gold button is hidden when PurchaseMgr reports no purchase support.
			if (!TMonoSingleton<PurchaseMgr>.S.IsSupportPurchase) {
				m_AddGoldButton.gameObject.SetActive (false);
			}

		}

		void SwitchToggleIndex(int index){
			if (m_ToggleIndex == index) {
				return;
			}
			m_ToggleIndex = index;
			// Setting isOn fires that toggle's listener, which calls back here and returns early
			// because m_ToggleIndex was already set above.
			m_Toggles [index].isOn = true;
			UpdateUI ();
		}

		/// <summary>
		/// Order matters: the data source comes first because UpdateListView reads
		/// m_CurrentDataArray for the count on the view SelectCurrentListView picked.
		/// </summary>
		void UpdateUI(){
			SelectDataSource ();
			SelectCurrentListView ();
			UpdateListView ();
		}

		void UpdateListView(){
			m_CurrentListView.SetDataCount (m_CurrentDataArray.Count);
		}

		void SelectCurrentListView(){
			// List views are indexed by tab, so m_AllListViews needs an entry for each toggle.
			m_CurrentListView = m_AllListViews [m_ToggleIndex];
			for (int i = 0; i < m_AllListViews.Length; i++) {
				if (m_AllListViews[i] == m_CurrentListView) {
					m_AllListViews [i].gameObject.SetActive (true);
				} else {
					m_AllListViews [i].gameObject.SetActive (false);
				}
			}
		}
		void SelectDataSource(){

			var array = m_ItemDataArray [m_ToggleIndex];
			if (array == null) {
				
				array = new List<TDItem> ();

				m_ItemDataArray [m_ToggleIndex] = array;
	
				var id = TOGGLE_ID [m_ToggleIndex];

				// Keeps only items of this tab's type that are flagged as in the shop; the sort
				// then sets their order.
				for (int i = m_ItemsData.Count - 1; i >= 0; i--) {
					if (m_ItemsData [i].itemType == id && m_ItemsData[i].isInShop) {
						array.Add (m_ItemsData [i]);	
					}
				}
			
				array.Sort (DataItemSort);
			}
			m_CurrentDataArray = array;


		}

		/// <summary>
		/// Ascending by price: prices 50 and 120 give -70, so the 50 item comes first.
		/// </summary>
		int DataItemSort (TDItem a, TDItem b)
		{
			return a.price - b.price;
		}

		void OnClickLastPageButton ()
		{
			// Wraps: before tab 0 comes the last tab, and after the last tab comes tab 0.
			int index = toggleIndex - 1;
			if (index < 0) {
				index =  m_Toggles.Length - 1;
			}
			toggleIndex = index;
			
		}

		void OnClickNextPageButton ()
		{
			int index = toggleIndex + 1;
			if (index >= m_Toggles.Length) {
				index= 0 ;
			}
			toggleIndex = index;
		}

		protected override void OnOpen()
		{
			RegisterEvent<EventID> (EventID.OnGoldUpdate, UpdateGoldLabel);
			RegisterEvent<EventID> (EventID.OnWareHouseItemUpdate, UpdateShopItem);
			RegisterEvent<EventID> (EventID.OnBuyItemSuccess, UpdateShopItem);

			for (int i = 0; i < m_AllListViews.Length; i++) {
				m_AllListViews[i].SetCellRenderer(OnCellRenderer);
				m_AllListViews [i].autoAdjustPosition = false;
			}
		}						

		protected  override void OnPanelOpen(params object[] args)
		{
			m_ItemsData = new List<TDItem>(TDItemTable.dataList);

			// A fresh cache per open, so filtered lists rebuild from the new table copy.
			m_ItemDataArray = new List<TDItem>[m_Toggles.Length];

			SwitchToggleIndex (0);

			UpdateGoldLabel (0);

			UpdateSelectItemDesc ();

		}
		protected void OnCellRenderer(Transform root, int index)
		{
			ShopPanelItemCell item = root.GetComponent<ShopPanelItemCell>();

			item.SetData(this,m_CurrentDataArray[index]);

		}

		protected void UpdateGoldLabel(int key ,params object[] args)
		{
			m_GoldLabel.text = DataClassHandler<ItemDB>.data.GetGoldCount().ToString();
		}
		protected void UpdateShopItem(int key,params object[] args) {
			// Only the selected cell is refreshed on item and purchase events.
			if (m_SelectCell == null) {
				return;
			}
			m_SelectCell.UpdateUI ();
		}
		protected void UpdateSelectItemDesc(){
			if (m_SelectCell == null) {
				m_ItemDescRoot.gameObject.SetActive (false);
				return;
			}
			m_ItemDescRoot.gameObject.SetActive (true);
			for (int i = 0; i < m_ItemDescLabels.Length; i++) {
				// Label i shows detail description i + 1, so detail indexes start at 1.
				m_ItemDescLabels [i].text = m_SelectCell.itemData.GetItemDetailDesc (i + 1);
			}
				
		}

	}
}
