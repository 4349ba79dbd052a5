/*
 * Contract for a timeline that appends events, returns the last one, and drops old events given a
 * minimum end time in ticks.
 */
namespace SydaTia.Game
{
    public interface ITimeLine
    {
        ITimeLineEvent GetLastTimeLineEvent();
        void AddTimeLineEvent(ITimeLineEvent data);
        void CleanOldEvent(long minEndTicks);
    }
}
