/*
 * Contract for a timeline event with settable long begin and end times and a read-only finished
 * flag.
 */
namespace SydaTia.Game
{
    public interface ITimeLineEvent
    {
        long GetBeginTime();
        void SetBeginTime(long data);
        long GetEndTime();
        void SetEndTime(long data);
        bool GetIsFinish();
    }
}
