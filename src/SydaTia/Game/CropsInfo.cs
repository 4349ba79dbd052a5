/*
 * Holds the fixed array of crop slots and, as a tick string, the time of the last growth update.
 * Active measures the seconds since that time and pours them into the slots in order. Each slot
 * fills to its cap before the remainder moves on to the next. It then stores the current ticks.
 */
using Ixberex;
using System;

namespace SydaTia.Game
{
    public class CropsInfo : DataDirtyHandler
    {
        public CropInfo[] m_CropsInfos;
        public string growthTimeString;

        public CropsInfo()
        {
            SetDirtyRecorder(ActiveMgr.dataDirtyRecorder);
        }

        public CropsInfo(bool create)
        {
            // MAX_CROP_COUNT (30) new slots, each with zero growth and no cover.
            m_CropsInfos = new CropInfo[Define.MAX_CROP_COUNT];
            for (int i = 0; i < m_CropsInfos.Length; i++)
            {
                m_CropsInfos[i] = new CropInfo();
            }
            SetDirtyRecorder(ActiveMgr.dataDirtyRecorder);
        }

        public CropInfo[] GetCropInfoArray()
        {
            return m_CropsInfos;
        }

        public void FirstBorn()
        {
            // The same index can be drawn twice, so fewer distinct slots than coverCount may end
            // up as covers.
            int coverCount = RandomHelper.Range(1, 3);
            for (int i = 0; i < coverCount; i++)
            {
                int index = RandomHelper.Range(0, m_CropsInfos.Length);
                m_CropsInfos[index].SetIsCover(true);
            }
            SetDataDirty();
        }

        public void Active()
        {
            long second = TimeHelper.PassSecond(growthTimeString);
            // A negative result returns before growthTimeString is refreshed, so the stored time
            // stays as it was.
            if (second < 0) return;

            if (second > 0)
            {
                for (int i = 0; i < m_CropsInfos.Length; i++)
                {
                    // Example: with 500 seconds, slot 0 at 300 takes 60 and leaves 440, slot 1 at
                    // 0 takes 360 and leaves 80, slot 2 takes 80 and returns 0, and the loop
                    // stops.
                    second = m_CropsInfos[i].AddGrowTime(second);
                    if (second <= 0)
                        break;
                }
            }
            //refresh timesave
            growthTimeString = DateTime.Now.Ticks.ToString();
            SetDataDirty();
        }
    }
}
