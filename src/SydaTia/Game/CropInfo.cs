/*
 * Holds one crop slot: the seconds it has grown, capped at MAX_GROWTH_TIME (360), and whether it
 * is a cover. AddGrowTime takes in seconds up to the cap and returns the rest, so a caller can
 * carry the leftover to the next slot.
 */
using Ixberex;

namespace SydaTia.Game
{
    public class CropInfo : DataDirtyHandler
    {
        public int grothTime;//农作物（以秒为单位）的生长时间
        public bool cover;//是否是盖子

        public CropInfo()
        {
            SetDirtyRecorder(ActiveMgr.dataDirtyRecorder);
        }

        public void Reborn()
        {
            int random = RandomHelper.Range(0, 100);
            // A roll of 98 or above makes the crop a cover; any other roll clears the flag.
            if (random >= 98)
                cover = true;
            else cover = false;

            grothTime = 0;
            SetDataDirty();
        }

        public void SetIsCover(bool cover)
        {
            this.cover = cover;
            SetDataDirty();
        }

        public bool GetIsReady()
        {
            return grothTime >= Define.MAX_GROWTH_TIME;
        }

        public bool GetIsCover()
        {
            return cover;
        }

        public long AddGrowTime(long second)
        {
            long timeTemp = grothTime + second;
            // Example: grothTime 300 plus 40 gives 340, which is stored, and 0 is returned. This
            // branch does not mark the data dirty; CropsInfo.Active marks its container dirty
            // afterwards.
            if (timeTemp <= Define.MAX_GROWTH_TIME)
            {
                grothTime = (int)timeTemp;
                return 0;
            }

            // Example: 300 plus 100 gives 400, so growth is capped at 360 and 40 is returned.
            long leftTime = timeTemp - Define.MAX_GROWTH_TIME;
            grothTime = Define.MAX_GROWTH_TIME;
            SetDataDirty();
            return leftTime;
        }
    }
}
