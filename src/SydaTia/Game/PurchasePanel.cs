/*
 * Shows the purchase list and a reward-video button held back by a cooldown counted in seconds. On
 * open it loads the last video time from PlayerPrefs, binds the list renderer and starts a
 * repeating 0.5 s timer that recomputes the seconds left and the label. OnClose cancels that
 * timer. A successful video event stores the current time, which restarts the cooldown. The list
 * is sized from TDPurchaseTable.count when the panel opens and again when the purchase SDK reports
 * init success.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
	public class PurchasePanel : BasePanel 
	{
		/// <summary>
		/// PlayerPrefs key holding the last reward-video time as a string of seconds; a missing key
		/// reads as "0", so the first video is free.
		/// </summary>
		const string FREE_AD_TIME_KEY = "free.ad.";

		// 限制5min内只能播放一次广告？
		const int MIN_REWARD_OFFSET = 300;

		[SerializeField]
		Button m_CloseButton;

		[SerializeField]
		Button m_RewardVideoButton;
		[SerializeField]
		Text m_FreeStateLabel;

		[SerializeField]
		USimpleListView m_SellView;

		private long m_PreShowSecond;
		/// <summary>
		/// Handle from Timer.S.Post2Really; 0 means no timer is held.
		/// </summary>
		private int m_Timer;
		/// <summary>
		/// Seconds still to wait, set by UpdateTimeLabel; zero or below lets OnRewardButtonClick
		/// ask for a video.
		/// </summary>
		private long m_LeftSecond;

		protected override void OnUIInit()
		{
			this.m_CloseButton.onClick.AddListener (CloseSelfPanel);
			this.m_RewardVideoButton.onClick.AddListener (OnRewardButtonClick);
		
		}



		void OnRewardButtonClick(){
			if (m_LeftSecond <= 0) {
				TSingleton<PurchaseModule>.S.ShowRewardVideo ();
			} else {
				TSingleton<FloatMessage>.S.ShowMsg (TDLanguageTable.Get("Ad Not Ready"));
			}
		}

		protected override void OnOpen ()
		{
			RegisterEvent<EventID> (EventID.OnRewardVideoSuccess, OnRewardVideoSuccess);
			string nTime = PlayerPrefs.GetString (FREE_AD_TIME_KEY,"0");
			m_PreShowSecond  = long.Parse (nTime);

			m_SellView.SetCellRenderer(OnCellRenderer);
			RegisterEvent<SDKEventID>(SDKEventID.OnPurchaseInitSuccess, UpdateUI);
			m_Timer = Timer.S.Post2Really (UpdateTimeLabel, 0.5f, -1);
			// Runs once at once so the label is right before the first timer tick.
			UpdateTimeLabel (0);
		}

		protected override void OnClose ()
		{
			if (m_Timer > 0) {
				Timer.S.Cancel (m_Timer);
				m_Timer = 0;
			}
		}

		protected void OnRewardVideoSuccess(int key ,params object[] args){
			m_PreShowSecond = Helper.GetCurrentTimeSecond ();
			// Persisted so the cooldown still holds after the panel or game is closed.
			PlayerPrefs.SetString (FREE_AD_TIME_KEY,m_PreShowSecond.ToString());
			UpdateTimeLabel (0);
		}

		protected void UpdateTimeLabel(int count){
			long nOffset = Helper.GetCurrentTimeSecond ();
			// Example: last video at 1000, now 1120, so 300 - 120 = 180 seconds left; from 1300 on
			// the value is zero or less and the label reads Free.
			m_LeftSecond = MIN_REWARD_OFFSET - (nOffset - m_PreShowSecond);
			if (m_LeftSecond <= 0) {
				m_FreeStateLabel.text = "Free";
			} else {
				m_FreeStateLabel.text = DateFormatHelper.FormatMaxUnitDayOutTwo(m_LeftSecond);
			}
		}

		protected override void OnPanelOpen (params object[] args)
		{
			UpdateUI (0);
		}
			
		void UpdateUI (int key, params object[] args)
		{
			m_SellView.SetDataCount (TDPurchaseTable.count);
		}
		 



		void OnCellRenderer (Transform root, int index)
		{
			SellingItemCell item = root.GetComponent<SellingItemCell> ();
			TDPurchase data = TDPurchaseTable.dataList [index];
			item.SetData (data);
		}


	}
}
