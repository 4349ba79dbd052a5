/*
 * Loads and autosaves the activity data, advances crop growth, turns ready crops into rewards and
 * removes repeated letters. The constructor loads first, then enables autosave, then prunes
 * letters, so the pruning runs on the loaded list.
 */
using UnityEngine;
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
    public class ActiveMgr : DataClassHandler<ActiveInfo>
    {
        /// <summary>
        /// Static so that each data type's constructor can register with it without needing a
        /// manager instance.
        /// </summary>
        public static DataDirtyRecorder dataDirtyRecorder = new DataDirtyRecorder();

        public ActiveMgr()
        {
            Load();
            EnableAutoSave();
            CheckInvalidLetterInfo();
        }

        public void Active()
        {
            data.GetCropsInfo().Active();
        }

        public void HarvestCrops(CropInfo info, int rate)
        {
            // A crop that has not reached MAX_GROWTH_TIME gives nothing and keeps its growth.
            if (!info.GetIsReady())
                return;

            // A cover crop adds a warehouse item built from COVER_ID and FROG_ID; any other crop
            // adds gold equal to rate.
            if (info.GetIsCover())
            {
                DataClassHandler<ItemDB>.data.AddItem2WareHouse(Define.COVER_ID, Define.FROG_ID, true);
            }
            else
            {
                DataClassHandler<ItemDB>.data.AddGoldCount(rate);
            }

            // Resets growth to zero and rolls again for whether the slot becomes a cover.
            info.Reborn();
        }

        public void AddLetterInfo(LetterInfo letter)
        {
            m_Data.AddLetterInfo(letter);
        }

        //删除无效重复数据
        public void CheckInvalidLetterInfo()
        {
            List<LetterInfo> infos = m_Data.GetLetterInfos();
            LetterInfo current = null;
            // Walks backwards so RemoveAt does not shift indices that have not been visited yet.
            // Only neighbouring letters with the same actionTime count as repeats; for example,
            // times [5,5,7] keep 7 at i=2 and 5 at i=1, then remove the 5 at i=0, while [5,7,5]
            // keeps all three.
            for (int i = infos.Count - 1; i >= 0; i--)
            {
                if (current == null || current.GetActionTime() != infos[i].GetActionTime())
                    current = infos[i];
                else infos.RemoveAt(i);
            }
			// Marks the data dirty even when nothing was removed.
			m_Data.SetDataDirty();
        }
    }
}
