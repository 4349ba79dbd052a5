/*
 * Drives the frog's activity timeline stored in FrogInfo through a TimeLineHandler, wired the same
 * way FriendsMgr wires its visits. Born sets the name, gender, a random country, starting crops
 * and 500 gold, then runs the first simulation. Each new slot picks a home activity or Traveling
 * from the bag contents and the previous slot. A trip uses bag items, picks a scenery that sets
 * its end time, and stores a travel reward plus letter moments spread across the trip. Moments
 * post letter mail once the clock passes them, and a finished trip posts its reward mail and sends
 * OnTravelBack.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    public class Frog : DataClassHandler<FrogInfo>
    {
        public static DataDirtyRecorder dataDirtyRecorder = new DataDirtyRecorder();
        /// <summary>
        /// The states a slot picks from when travel is ruled out or loses its roll.
        /// </summary>
        static FrogState[] NO_TRAVELING_FROG_STATE = new FrogState[] { FrogState.Eating, FrogState.Sleeping, FrogState.Reading, FrogState.Writting, FrogState.WatchTV };
        TimeLineHandler m_TimeLineHandler;

        FrogEvent m_CurrentFrogEvent;

        /// <summary>
        /// Set only by CheckFirstTraveling and cleared by the next random slot creation.
        /// </summary>
        bool m_ForceTraveling = false;
        bool m_IsActive = false;

        protected List<int> m_TargetSceneryArray = new List<int>();

        public Frog()
        {
            Load();
            EnableAutoSave();
			m_TimeLineHandler = new TimeLineHandler(m_Data);
            m_TimeLineHandler.onCreateFirstTimeLineEvent = OnCreateFirstTimeLineEvent;
            m_TimeLineHandler.onCreateRandomTimeLineEvent = OnCreateRandomTimeLineEvent;
            m_TimeLineHandler.onTimePastBeginTimeEvent = OnTimePastBeginTimeEvent;
            m_TimeLineHandler.onTimeEventNeedFinish = OnTimeEventNeedFinish;
            m_TimeLineHandler.onFakeSimulate = DoFakeSimulate;

            DateTime dt = DateTime.Now;
            dt = dt.AddDays(-10);
            m_Data.CleanOldEvent(dt.Ticks);
        }

        /// <summary>
        /// Only the first call acts; later calls return because IsBorn is already set.
        /// </summary>
        public void Born(string name)
        {
            if (m_Data.GetIsBorn())
            {
                return;
            }
            m_Data.SetFrogName(name);
            m_Data.SetIsBorn(true);
            m_Data.SetGender(RandomHelper.Range(0, 2));
            
            // The country index starts at 1, so the row at index 0 is never drawn.
            int countryIndex = RandomHelper.Range(1, TDFrogCountryTable.count);
        string countryName = TDFrogCountryTable.GetData(countryIndex).name;
            m_Data.SetFrogCountry(countryName);

            
            DataClassHandler<ActiveInfo>.data.FirstBornCropsInfo();
            DataClassHandler<ItemDB>.data.AddGoldCount(500);

            // Active runs now that IsBorn is set, building the first slots before OnFrogBorn goes
            // out.
            Active();
            TSingleton<EventSystem>.S.Send(EventID.OnFrogBorn);
        }

        /// <summary>
        /// Returns the handler's result, or false when the frog is not born or a simulation is
        /// already running.
        /// </summary>
        public bool Active()
        {
            if (!m_Data.GetIsBorn())
            {
                return false;
            }
            if (m_IsActive)
            {
                return false;
            }
            m_IsActive = true;
			bool result = m_TimeLineHandler.Simulation(false);
            m_CurrentFrogEvent = m_Data.GetCurrentEvent() as FrogEvent;
            m_IsActive = false;
            return result;
        }

        public bool ForceSimulation()
        {
            if (!m_Data.GetIsBorn())
            {
                return false;
            }
            m_TimeLineHandler.Simulation(true);
            m_CurrentFrogEvent = m_Data.GetCurrentEvent() as FrogEvent;
            return true;
        }

        /// <summary>
        /// Acts only before the first trip: once TravelTimes is above zero it returns. The flag
        /// makes the next slot created during the forced pass a Traveling one, and it is cleared
        /// afterward in case no slot was created.
        /// </summary>
        public void CheckFirstTraveling()
        {
            if (m_Data.GetTravelTimes() > 0)
            {
                return;
            }
            m_ForceTraveling = true;
            ForceSimulation();
            m_ForceTraveling = false;
        }

        public FrogEvent GetCurrentTimeEvent()
        {
            return m_CurrentFrogEvent;
        }

        /// <summary>
        /// Replays the event's moments with its end tick as the clock, so every moment due by then
        /// is posted.
        /// </summary>
        public void DoFakeSimulate(ITimeLineEvent timeEvent)
        {
            OnTimePastBeginTimeEvent(timeEvent.GetEndTime(), timeEvent);
        }

        protected void OnTimePastBeginTimeEvent(long currentTick, ITimeLineEvent timeEvent)
        {
            FrogEvent frogEvent = timeEvent as FrogEvent;
            FrogMomentAction[] frogMomentAction = frogEvent.GetMomentActions();
            if (frogMomentAction != null)
            {
                // Runs backward over the moments; each one due at or before currentTick posts its
                // letter once, because ProcessMomentEvents skips moments already finished.
                for (int index = frogMomentAction.Length - 1; index >= 0; index--)
                {
                    ProcessMomentEvents(currentTick, frogMomentAction[index]);
                }
            }
        }

        /// <summary>
        /// Only a Traveling slot pays out: its travel action posts the reward tip and mail, and the
        /// scenery visit is counted before OnTravelBack is sent.
        /// </summary>
        protected void OnTimeEventNeedFinish(long currentTick, ITimeLineEvent timeEvent)
        {
            FrogEvent frogEvent = timeEvent as FrogEvent;
            FrogTravelAction frogTravelAction = frogEvent.GetTravelAction();
            if (frogEvent.GetFrogState() == FrogState.Traveling)
            {
                frogTravelAction.PostAction();
                DataClassHandler<JournayInfo>.data.AddSceneryTime(frogTravelAction.GetSceneryID());
                TSingleton<EventSystem>.S.Send(EventID.OnTravelBack, frogTravelAction.GetSceneryID());
            }
            frogEvent.SetIsFinish(true);
            TSingleton<EventSystem>.S.Send(EventID.OnFrogEventOver);
        }

        /// <summary>
        /// Returns true when the moment is done, either now or earlier, and false while it is still
        /// in the future.
        /// </summary>
        protected bool ProcessMomentEvents(long currentTicks, FrogMomentAction momentAction)
        {
            if (momentAction.GetIsFinish())
            {
                return true;
            }
            if (currentTicks >= momentAction.GetActionTime())
            {
                momentAction.PostAction();
                momentAction.SetIsFinish(true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The pick is uniform over the given states.
        /// </summary>
        protected FrogState SelectStateFromArray(FrogEvent lastEvent, FrogState[] states)
        {
            return states[RandomHelper.Range(0, states.Length)];
        }

        /// <summary>
        /// Rules in order: a forced trip wins; with both the table bag and the leather bag empty,
        /// or right after a trip, a home state is picked; otherwise travel is rolled against p.
        /// </summary>
        protected FrogEvent OnCreateRandomTimeLineEvent(long beginTick)
        {
            bool hasTimeLimit = true;
            FrogState nextState = FrogState.None;
            if (m_ForceTraveling)
            {
                nextState = FrogState.Traveling;
                m_ForceTraveling = false;
            }
            else
            {
                FrogEvent lastFrogEvent = m_Data.GetLastTimeLineEvent() as FrogEvent;
                if (DataClassHandler<ItemDB>.data.GetTableBag().GetIsEmpty() && DataClassHandler<ItemDB>.data.GetLeatherBag().GetIsEmpty())
                {
                    nextState = SelectStateFromArray(lastFrogEvent, NO_TRAVELING_FROG_STATE);
                }
                else if (lastFrogEvent != null && lastFrogEvent.GetFrogState() == FrogState.Traveling)
                {
                    nextState = SelectStateFromArray(lastFrogEvent, NO_TRAVELING_FROG_STATE);
                }
                else
                {
                    // Travel odds: a base of 45, 55 when the leather bag holds items, and 65 when
                    // it is also locked. A roll at or below p picks Traveling; for example a roll
                    // of 50 travels with a filled bag (p 55) but not with an empty one (p 45).
                    int p = 45;
                    if (!DataClassHandler<ItemDB>.data.GetLeatherBag().GetIsEmpty())
                    {
                        p = 55;
                        if (DataClassHandler<ItemDB>.data.GetLeatherBag().GetIsLock())
                        {
                            p = 65;
                        }
                    }
                    int randomPercent = RandomHelper.Range(0, 100);
                    if (randomPercent <= p)
                    {
                        nextState = FrogState.Traveling;
                    }
                    else
                    {
                        nextState = SelectStateFromArray(lastFrogEvent, NO_TRAVELING_FROG_STATE);
                    }
                }
            }
            return CreateNewFrogEvent((int)nextState, beginTick, hasTimeLimit);
        }

        protected FrogEvent OnCreateFirstTimeLineEvent(long beginTick)
        {
            int beginIndex = 1;
            int endIndex = 6;
            // The first slot's state is drawn by ID between these bounds instead of by the travel
            // rules.
            int firstFrogState = RandomHelper.Range(beginIndex, endIndex);
            return CreateNewFrogEvent(firstFrogState, beginTick, true);
        }

        /// <summary>
        /// Traveling slots get no end time here; ProcessTraveling sets it from the chosen scenery.
        /// Other states end a random stay between the table's min and max seconds after beginTick,
        /// or, without endLimit, min seconds after now. Example: min 600, max 1200 and a roll of
        /// 900 give beginTick + 9,000,000,000 ticks.
        /// </summary>
        protected FrogEvent CreateNewFrogEvent(int state, long beginTick, bool endLimit)
        {
            FrogEvent result = new FrogEvent();
            result.SetFrogState(state);
            result.SetBeginTime(beginTick);
            TDFrogState frogState = TDFrogStateTable.GetData(state);
            if (result.GetFrogState() != FrogState.Traveling)
            {
                if (endLimit)
                {
                    long stateTimeLength = RandomHelper.Range(frogState.minStayTimeSecond, frogState.maxStayTimeSecond);
                    result.SetEndTime(beginTick + (stateTimeLength * TimeSpan.TicksPerSecond));
                }
                else
                {
                    result.SetEndTime(System.DateTime.Now.Ticks + frogState.minStayTimeSecond * TimeSpan.TicksPerSecond);
                }
            }
            ProcessNextTimeEvent(result);
            return result;
        }

        protected void ProcessNextTimeEvent(FrogEvent nextTimeEvent)
        {
            // The cache house is restored before every new slot, whatever its state.
            DataClassHandler<ItemDB>.data.RestoreCacheHouse();
            FrogState state = nextTimeEvent.GetFrogState();
            // Only Traveling does work here; the other cases are empty, and every state still gets
            // a message below.
            switch (state)
            {
                case FrogState.Traveling:
                    {
                        ProcessTraveling(nextTimeEvent);
                        break;
                    }
                case FrogState.Sleeping:
                    {
                        break;
                    }
                case FrogState.WatchTV:
                    {
                        break;
                    }
                case FrogState.Eating:
                    {
                        break;
                    }
                case FrogState.Reading:
                    {
                        break;
                    }
                case FrogState.Writting:
                    {
                        break;
                    }
            }
            WriteMessageBoard(nextTimeEvent);
        }

        /// <summary>
        /// The slot and FrogInfo both record the message ID; a state with no message leaves both
        /// unchanged.
        /// </summary>
        protected void WriteMessageBoard(FrogEvent frogEvent)
        {
            TDFrogMessage td = TDFrogMessageTable.GetRandomMessage(frogEvent.GetFrogState());
            if (td == null)
            {
                return;
            }
            frogEvent.SetMessageId(td.id);
            m_Data.SetMessageID(td.id);
        }

        /// <summary>
        /// Trip items come from the whole leather bag when it holds anything, which also unlocks
        /// it. Otherwise they come from the table bag: one food, one lucky item and a random count
        /// of props, each taken by max count.
        /// </summary>
        protected void ProcessTraveling(FrogEvent frogEvent)
        {
            List<ItemPair> travelingItemList = new List<ItemPair>();
            if (!DataClassHandler<ItemDB>.data.GetLeatherBag().GetIsEmpty())
            {
                DataClassHandler<ItemDB>.data.GetLeatherBag().GetAllItemPair(travelingItemList);
                DataClassHandler<ItemDB>.data.GetLeatherBag().SetIsLock(false);
            }
            else
            {
                ItemBag bag = DataClassHandler<ItemDB>.data.GetTableBag();
                bag.foodCell.GetItemWithMaxCount(travelingItemList, 1);
                bag.luckyCell.GetItemWithMaxCount(travelingItemList, 1);
                bag.propCell.GetItemWithMaxCount(travelingItemList, RandomHelper.Range(1, 3));
            }

            // The scenery query reads the item list; the engine's luckly value after the query
            // then drives both the reward and the moments.
            TDScenery targetScenery = TMonoSingleton<ScenerySelectEngine>.S.Query(travelingItemList);
            long stateTimeLength = RandomHelper.Range(targetScenery.minStayTimeSecond, targetScenery.maxStayTimeSecond);
            // The end time must be set here, before AddTravelMoment spreads moments between begin
            // and end.
            frogEvent.SetEndTime(frogEvent.GetBeginTime() + stateTimeLength * TimeSpan.TicksPerSecond);

            int lucky = TMonoSingleton<ScenerySelectEngine>.S.luckly;
            AddTravelReward(frogEvent, targetScenery, lucky);
            AddTravelMoment(frogEvent, targetScenery, lucky);

            // The trip is recorded and the items used up only after the list has served the
            // scenery query.
            DataClassHandler<FrogInfo>.data.RecordTravelTimes(frogEvent.GetEndTime());
            TSingleton<GameplayMgr>.S.itemMgr.UseBagItems(travelingItemList);

            string title = TDLanguageTable.GetFormat("TIPS_BEGIN_TRAVEL", DataClassHandler<FrogInfo>.data.frogName);
            TSingleton<MailProcess>.S.PostTips(4, title);
        }

        protected void AddTravelReward(FrogEvent frogEvent, TDScenery targetScenery, int lucky)
        {
            // Gold is rolled between the scenery's min and max.
            int goldCount = RandomHelper.Range(targetScenery.minGold, targetScenery.maxGold);
            int randomCollection = RandomHelper.Range(0, 100);
            if (lucky >= randomCollection)
            {
                randomCollection = targetScenery.collection;
            }
            else
            {
                randomCollection = -1;
            }
            randomCollection = -1;//暂时取消集卡
            // The five values become FrogTravelAction fields in this order, which PostAction joins
            // into its mail text.
            FrogTravelAction frogTravelAction = new FrogTravelAction(targetScenery.id, goldCount, targetScenery.specialtyID1, targetScenery.specialtyID2, randomCollection);
            frogEvent.SetTravelAction(frogTravelAction);
        }

        /// <summary>
        /// Spreads one moment per scenery letter evenly inside the trip, leaving a gap at both
        /// ends. Example: a 4-hour trip with 3 letters gives a 1-hour step, so moments fall at
        /// begin + 1h, 2h and 3h.
        /// </summary>
        protected void AddTravelMoment(FrogEvent frogEvent, TDScenery targetScenery, int lucky)
        {
            List<TDLetter> lettersData = targetScenery.GetLetterList();
            // With no letters, no moment array is set on the event.
            if (lettersData == null || lettersData.Count == 0)
            {
                return;
            }
            FrogMomentAction[] frogMomentAction = new FrogMomentAction[lettersData.Count];
            long everyTimeLength = (frogEvent.GetEndTime() - frogEvent.GetBeginTime()) / (lettersData.Count + 1);
            for (int index = 0; index < lettersData.Count; index++)
            {
                TDLetter td = lettersData[index];
                // Each moment gets its own playmate query using the same lucky value.
                int playmateID = TMonoSingleton<PlaymateSelectEngine>.S.QueryPossiblePlaymateID(lucky);
                long actionBeginTime = frogEvent.GetBeginTime() + (index + 1) * everyTimeLength;
                FrogMomentAction action = new FrogMomentAction();
                action.SetFriendID(playmateID);
                action.SetLetterID(td.id);
                action.SetActionTime(actionBeginTime);
                frogMomentAction[index] = action;
            }
            frogEvent.SetMomentActions(frogMomentAction);
        }

        /// <summary>
        /// Orders sceneries by sortScore from high to low: a higher score on a gives a negative
        /// result, so a comes first.
        /// </summary>
        protected int ScenerySort(TDScenery a, TDScenery b)
        {
            return b.sortScore - a.sortScore;
        }
    }
}
