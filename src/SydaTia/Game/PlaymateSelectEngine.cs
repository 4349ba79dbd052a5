/*
 * Decides by chance whether a playmate turns up, with luck raising the odds, and reports how much
 * luck raises them.
 */
using Ixberex;
using System;
using UnityEngine;

namespace SydaTia.Game
{
    public class PlaymateSelectEngine : TMonoSingleton<PlaymateSelectEngine>
    {
        [SerializeField]
        private float m_TotalChanceValue = 300;
        [SerializeField]
        private float m_MaxLuckyValue = 150;
        [SerializeField]
        private float m_ChanceValue = 50;
        public int QueryPossiblePlaymateID(int luckyValue)
        {
            if (IsMeetPlaymate(luckyValue))
            {
                return TDPlaymateTable.GetRandomPlaymate().id;
            }
            // -1 means no playmate was met.
            return -1;
        }
        public float CalculateRaiseChance(int luckyValue)
        {
            // Simplifies to luckyValue / m_TotalChanceValue; with the default 300, luck 30 gives
            // 0.1.
            return (m_ChanceValue + luckyValue) / m_TotalChanceValue - m_ChanceValue / m_TotalChanceValue;
        }
        private bool IsMeetPlaymate(int luckyValue)
        {
            // A meeting happens when the draw up to m_MaxLuckyValue is at most m_ChanceValue +
            // luckyValue. With the defaults 50 and 150, luck 0 needs a draw of 50 or less.
            float randomValue = RandomHelper.Range(0, (int)m_MaxLuckyValue);
            if (randomValue > m_ChanceValue + luckyValue)
            {
                return false;
            }
            return true;
        }
    }
}
