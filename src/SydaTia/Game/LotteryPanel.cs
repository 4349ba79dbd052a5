/*
 * Lottery screen. It shows the ticket count from ItemDB, and the rotate button spends
 * Define.LOTTERY_CONSUME_COUNT tickets. It then shows an animation object until a Timer callback
 * fires after 0.8 and opens the reward panel with a prize from TDLotteryTable. The count label is
 * set at UI init and refreshed on the lottery ticket update event, which OnOpen registers for. The
 * shop, yard and house buttons link to those panels.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class LotteryPanel : BasePanel
    {
        [SerializeField]
        private Button m_ShopButton;
        
        [SerializeField]
        private Button m_RotatoButton;
        
        [SerializeField]
        private Button m_ShowPrizeButton;
        
        [SerializeField]
        private Button m_YardButton;
        
        [SerializeField]
        private Button m_HouseButton;

        [SerializeField]
        private Text m_TicketCountLabel;

        [SerializeField] 
        private Transform m_Animation;

        private int m_ConsumeCount;

        private int m_LotteryCards;

        protected override void OnUIInit()
        {
            m_ShopButton.onClick.AddListener(OnClickShopLinkButton);
            m_RotatoButton.onClick.AddListener(OnRotateButtonClick);
            m_YardButton.onClick.AddListener(OnClickYardLinkButton);
            m_HouseButton.onClick.AddListener(OnClickHouseLinkButton);
            m_TicketCountLabel.text = DataClassHandler<ItemDB>.data.GetLotteryTicketCount().ToString();
        }

        private void OnShowPrizeButtonClick()
        {
        }

        protected override void OnOpen()
        {
            // The rotate handler never sets the label itself; any refresh after spending comes
            // through this event.
            this.RegisterEvent(EventID.OnLotteryTicketUpdate, UpdateLotteryCount);
        }
        
        

        private void UpdateLotteryCount(int key, object[] param)
        {
            m_TicketCountLabel.text = DataClassHandler<ItemDB>.data.GetLotteryTicketCount().ToString();
        }

        private void OnRotateButtonClick()
        {
            // Fewer tickets than the cost opens a one-line message and spends nothing. A count
            // equal to the cost is enough.
            if (DataClassHandler<ItemDB>.data.GetLotteryTicketCount() < Define.LOTTERY_CONSUME_COUNT)
            {
                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.SingleLineMsgPanel,  TDLanguageTable.Get("LOTTERY_TICKET_NOT_ENOUGH"));
                return;
            }

            // The tickets are taken before the animation and the prize. m_LotteryCards keeps the
            // remaining count for the log line.
            DataClassHandler<ItemDB>.data.AddLotteryTicketCount(-Define.LOTTERY_CONSUME_COUNT);
            m_LotteryCards = DataClassHandler<ItemDB>.data.GetLotteryTicketCount();
            Log.i("还有{0}奖券", m_LotteryCards);
            ShowAnimation();
        }

        private void ShowAnimation()
        {
            m_Animation.gameObject.SetActive(true);
            // Post2Scale calls OnAnimationComplete after a 0.8 delay. The prize is drawn only
            // then, and the animation object is hidden after the reward panel opens.
            TMonoSingleton<Timer>.S.Post2Scale( OnAnimationComplete,0.8f);
        }

        private void OnAnimationComplete(int index)
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.RewardShowPanel, TDLotteryTable.GetPrize());
            m_Animation.gameObject.SetActive(false);
        }
    }
}
