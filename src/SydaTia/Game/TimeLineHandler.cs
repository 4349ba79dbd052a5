/*
 * Advances a timeline to the present through caller-supplied callbacks. Simulation seeds a first
 * event when the timeline is empty. Otherwise it walks on from the last event, finishing events
 * whose end has passed and chaining new ones until one reaches past now.
 */
using System;
using UnityEngine;

namespace SydaTia.Game
{
	public class TimeLineHandler
	{
		public delegate ITimeLineEvent CreateFirstTimeLineEvent(long ticks);

		public delegate ITimeLineEvent CreateRandomTimeLineEvent(long ticks);

		public delegate void OnTimePastTimeLineEvent(long currentTick, ITimeLineEvent timeEvent);

		public delegate void OnFakeSimulate(ITimeLineEvent timeEvent);

		/// <summary>
		/// Every callback except onFakeSimulate is invoked without a null check, so each must be
		/// assigned before Simulation runs.
		/// </summary>
		public CreateFirstTimeLineEvent onCreateFirstTimeLineEvent;

		public CreateRandomTimeLineEvent onCreateRandomTimeLineEvent;

		public OnTimePastTimeLineEvent onTimePastBeginTimeEvent;

		public OnTimePastTimeLineEvent onTimeEventNeedFinish;

		public OnFakeSimulate onFakeSimulate;

		protected ITimeLine m_TimeLine;


		public TimeLineHandler(ITimeLine timeLine)
		{
			m_TimeLine = timeLine;
		}

		public bool Simulation(bool force)
		{
			ITimeLineEvent lastTimeLineEvent = m_TimeLine.GetLastTimeLineEvent    ();
			if (null == lastTimeLineEvent)
			{
				ITimeLineEvent newTimeLineEvent = this.onCreateFirstTimeLineEvent (DateTime.Now.Ticks);
				if (null != newTimeLineEvent)
				{
					m_TimeLine.AddTimeLineEvent (newTimeLineEvent);
					return true;
				}
			    return false;
			}

			if (true == force)
			{
				if (null != this.onFakeSimulate)
				{
					this.onFakeSimulate (lastTimeLineEvent);
				}
				// Forcing sets the end 100 ticks before now, so the event counts as over in the
				// walk below.
				lastTimeLineEvent.SetEndTime (DateTime.Now.Ticks - 100);
			}

			return DoSimulation (DateTime.Now.Ticks, lastTimeLineEvent);
		}

		protected bool DoSimulation(long currentTick, ITimeLineEvent timeEvent)
		{
			if (null == timeEvent)
			{
				return false;
			}

			if(currentTick >= timeEvent.GetBeginTime())
			{
				this.onTimePastBeginTimeEvent (currentTick, timeEvent);

				if(currentTick >= timeEvent.GetEndTime())
				{
					if(!timeEvent.GetIsFinish())
					{
						this.onTimeEventNeedFinish(currentTick, timeEvent);
					}

					// The next event begins one tick after this one ends, and recursion continues
					// until an event ends after now or none is created. For example, with
					// hour-long events after one that ended 2.5 hours ago, two more are finished
					// and a third is left running.
					ITimeLineEvent newTimeLineEvent = onCreateRandomTimeLineEvent(timeEvent.GetEndTime() + 1);
					if(null != newTimeLineEvent)
					{
						m_TimeLine.AddTimeLineEvent(newTimeLineEvent);
						DoSimulation(currentTick, newTimeLineEvent);
					}
					// True means the given event had ended and the walk moved past it. False means
					// the event is still running or has not begun.
					return true;
				}
			}
			return false;
		}
	}
}
