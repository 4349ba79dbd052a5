/*
 * Picks a travel scenery from the items taken. Query(List<ItemPair>) sums item attributes into a
 * vector plus a luck total. If any item names a scenery, it picks among those; otherwise SortData
 * scores every scenery against the vector and RandomSelect draws one weighted by score.
 * m_CacheData holds the candidates of the latest query and is shared by every step, so InitEngine
 * must run first and each query overwrites the last result.
 */
using Ixberex;
using System.Collections.Generic;
using UnityEngine;

namespace SydaTia.Game
{
    public class ScenerySelectEngine : TMonoSingleton<ScenerySelectEngine>
    {
        public class SceneryHandler
        {
            public TDScenery data;
            /// <summary>
            /// Score of this scenery in the current query, reset to 0 at the start of each
            /// SortData.
            /// </summary>
            public float paramP;

            public SceneryHandler(TDScenery scenery)
            {
                data = scenery;
            }
        }
        private List<SceneryHandler> m_DataSource;
        private List<SceneryHandler> m_CacheData;
        private List<int> m_TargetScenery;
        private VectorData m_LastVectorData;
        private int m_Luckly;

        public VectorData lastVectorData
        {
            get
            {
                return m_LastVectorData;
            }
        }
        public int luckly
        {
            get
            {
                return m_Luckly;
            }
        }
        [SerializeField]
        protected float m_PropWeight = 0.5f;
        [SerializeField]
        protected float m_MaxPropValue = 1000;
        public void InitEngine()
        {
            var sceneryList = TDSceneryTable.dataList;
            m_DataSource = new List<SceneryHandler>(sceneryList.Count);
            m_CacheData = new List<SceneryHandler>(sceneryList.Count);
            m_TargetScenery = new List<int>(2);
            // Reverse order puts the table's last scenery at index 0, and RandomSelect returns
            // that one when no candidate survives.
            for (var i = sceneryList.Count - 1; i >= 0; --i)
            {
                m_DataSource.Add(new SceneryHandler(sceneryList[i]));
            }
        }
        public TDScenery Query(VectorData target)
        {
            SortData(target);
            return RandomSelect();
        }
        public void DumpResult()
        {
            for (var i = 0; i < m_CacheData.Count; ++i)
            {
                Log.i(string.Format("{0}-{1}:{2}", m_CacheData[i].data.GetName(), m_CacheData[i].data.id, m_CacheData[i].paramP));
            }
        }
        public List<SceneryHandler> QueryPossibility(List<ItemPair> takeItems)
        {
            if (takeItems.Count == 0)
            {
                m_CacheData.Clear();
                m_Luckly = 0;
                // With no items, the candidate list comes back empty and luck is 0, and no scenery
                // is chosen.
                return m_CacheData;
            }
            Query(takeItems);
            m_CacheData.Sort(SortCacheData);
            return m_CacheData;
        }
        protected int SortCacheData(SceneryHandler a, SceneryHandler b)
        {
            // Sorts by descending score truncated to int, so scores that differ only in the
            // fraction compare equal.
            return (int)b.paramP - (int)a.paramP;
        }
        public TDScenery Query(List<ItemPair> takeItems)
        {
            m_LastVectorData = new VectorData(TDScenery.PROP_DIMENSION);
            m_Luckly = 0;
            m_TargetScenery.Clear();
            m_CacheData.Clear();
            for (var i = 0; i < takeItems.Count; ++i)
            {
                var itemData = TDItemTable.GetData(takeItems[i].GetItemID());
                // Only dimensions 0, 3, 4 and 5 receive item values; the rest stay 0.
                m_LastVectorData[0] += itemData.distance;
                m_LastVectorData[3] += itemData.mount;
                m_LastVectorData[4] += itemData.humanity;
                m_LastVectorData[5] += itemData.island;
                m_Luckly += itemData.luckly;
                if (itemData.sceneryID > 0)
                {
                    m_TargetScenery.Add(itemData.sceneryID);
                }
            }
            // A scenery named by an item bypasses scoring, so its handlers keep paramP 0.
            if (m_TargetScenery.Count > 0)
            {
                for (var i = 0; i < m_TargetScenery.Count; ++i)
                {
                    m_CacheData.Add(new SceneryHandler(TDSceneryTable.GetData(m_TargetScenery[i])));
                }
                return m_CacheData[RandomHelper.Range(0, m_CacheData.Count - 1)].data;
            }
            return Query(m_LastVectorData);
        }
        protected TDScenery RandomSelect()
        {
            if (m_CacheData.Count == 0)
            {
                return m_DataSource[0].data;
            }
            // Weighted draw: total the scores, pick a point within the total, then subtract scores
            // in order until the point falls to zero or below. Example: scores 950 and 50 with a
            // draw of 980 leave 30 after the first and −20 after the second, so the second is
            // chosen.
            float total = 0;
            for (var i = m_CacheData.Count - 1; i >= 0; --i)
            {
                total += m_CacheData[i].paramP;
            }
            var randomP = RandomHelper.Range(0, total);
            for (var i = 0; i < m_CacheData.Count; ++i)
            {
                randomP -= m_CacheData[i].paramP;
                if (randomP <= 0)
                {
                    return m_CacheData[i].data;
                }
            }
            // Reached only when the draw is not used up, for example through rounding, so the last
            // candidate is taken.
            return m_CacheData[m_CacheData.Count - 1].data;
        }
        protected void SortData(VectorData target)
        {
            m_CacheData.Clear();
            for (var i = m_DataSource.Count - 1; i >= 0; --i)
            {
                // Scores from the previous query are cleared on every handler, not only on those
                // that become candidates.
                m_DataSource[i].paramP = 0;
            }
            //距离核算
            var result = ProcessDistance(target, m_DataSource);
            //地图属性核算
            if (result)
            {
                // Each later step runs only when the earlier one left candidates, and any step
                // returning false ends the chain.
                result = ProcessSceneryProp(target, m_CacheData);
            }
            //独立属性核算
            if (result)
            {
                result = ProcessProp(target, m_CacheData, 3);
            }
            if (result)
            {
                result = ProcessProp(target, m_CacheData, 4);
            }
            if (result)
            {
                result = ProcessProp(target, m_CacheData, 5);
            }
            //场景去重
            if (result)
            {
                ProcessTravelTimes(target, m_CacheData);
            }
        }
        /// <summary>
        /// 旅行次数修正
        /// </summary>
        protected bool ProcessTravelTimes(VectorData target, List<SceneryHandler> source)
        {
            if (source.Count == 0)
            {
                return false;
            }
            for (var i = source.Count - 1; i >= 0; --i)
            {
                // Index 7 is the travel count. Each trip halves the score, capped at four
                // halvings, so 3 trips give 1/8 and 10 trips give 1/16.
                var travelTimes = source[i].data[7];
                if (travelTimes > 0)
                {
                    if (travelTimes > 4)
                    {
                        travelTimes = 4;
                    }
                    source[i].paramP *= Mathf.Pow(0.5f, travelTimes);
                }
            }
            return true;
        }
        /// <summary>
        /// 对独立配置项进行筛选
        /// </summary>
        protected bool ProcessProp(VectorData target, List<SceneryHandler> source, int index)
        {
            if (source.Count == 0)
            {
                return false;
            }
            var targetValue = target.vectorRawData[index];
            for (var i = source.Count - 1; i >= 0; --i)
            {
                // The dimension is skipped when both target and scenery are under 1, so an
                // attribute absent on both sides adds nothing.
                if (targetValue < 1 && source[i].data[index] < 1)
                {
                    continue;
                }
                var offsetValue = targetValue - source[i].data[index];
                // Uses the same closeness score as distance, 1000 − diff² × 0.5 with the defaults,
                // floored at 1. Example: target 5 against scenery 2 adds 1000 − 4.5 = 995.5.
                offsetValue = m_MaxPropValue - offsetValue * offsetValue * m_PropWeight;
                if (offsetValue < 1)
                {
                    offsetValue = 1;
                }
                source[i].paramP += offsetValue;
            }
            return true;
        }
        /// <summary>
        /// 复合配置项筛选
        /// </summary>
        protected bool ProcessSceneryProp(VectorData target, List<SceneryHandler> source)
        {
            if (source.Count == 0)
            {
                return false;
            }
            var targetMount = target.vectorRawData[3];
            var targetHumanity = target.vectorRawData[4];
            var targetIsland = target.vectorRawData[5];
            for (var i = source.Count - 1; i >= 0; --i)
            {
                // Drops sceneries whose mount, humanity or island exceeds what the items supply;
                // walking backwards keeps RemoveAt from skipping entries.
                if (source[i].data.mount > targetMount)
                {
                    source.RemoveAt(i);
                    continue;
                }
                if (source[i].data.humanity > targetHumanity)
                {
                    source.RemoveAt(i);
                    continue;
                }
                if (source[i].data.island > targetIsland)
                {
                    source.RemoveAt(i);
                    continue;
                }
            }
            return true;
        }
        /// <summary>
        /// 距离参数进行筛选
        /// </summary>
        protected bool ProcessDistance(VectorData target, List<SceneryHandler> source)
        {
            if (source.Count == 0)
            {
                return false;
            }
            var targetDistance = target.vectorRawData[0];
            for (var i = source.Count - 1; i >= 0; --i)
            {
                // Only sceneries no farther than the item distance become candidates, added
                // straight to m_CacheData. Example: target 30 against scenery 20 gives diff 10 and
                // a score of 1000 − 100 × 0.5 = 950.
                if (targetDistance >= source[i].data.distance)
                {
                    m_CacheData.Add(source[i]);
                    var offsetValue = targetDistance - source[i].data.distance;
                    offsetValue = m_MaxPropValue - offsetValue * offsetValue * m_PropWeight;
                    if (offsetValue < 1)
                    {
                        offsetValue = 1;
                    }
                    // Assigned rather than added, so this starts the sum that the later steps add
                    // to.
                    source[i].paramP = offsetValue;
                }
            }
            return true;
        }
    }
}
