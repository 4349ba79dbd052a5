using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    /// <summary>
    /// Shows the prize drawn in the lottery and grants it on open: PrizeCount of the prize item go
    /// to the warehouse (gold and tickets to their counters, as AddItem2WareHouse does).
    /// </summary>
    public class RewardShowPanel : BasePanel
    {
        [SerializeField]
        private Image m_ItemIcon;

        [SerializeField]
        private Text m_ItemNameLabel;

        [SerializeField]
        private Text m_ItemCountLabel;

        [SerializeField]
        private Button m_OKButton;

        protected override void OnUIInit()
        {
            m_OKButton.onClick.AddListener(CloseSelfPanel);
        }

        /// <summary>
        /// args[0] is the TDLottery row drawn; its ItemID must exist in the item table.
        /// </summary>
        protected override void OnPanelOpen(params object[] args)
        {
            TDLottery prize = args[0] as TDLottery;
            TDItem item = TDItemTable.GetData(prize.itemID);
            m_ItemIcon.sprite = FindSprite(item.icon);
            m_ItemNameLabel.text = item.GetName();
            m_ItemCountLabel.text = "× " + prize.prizeCount;
            DataClassHandler<ItemDB>.data.AddItem2WareHouse(prize.itemID, prize.prizeCount, true);
        }
    }
}
