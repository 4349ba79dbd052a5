using System;
using System.Collections.Generic;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    /// <summary>
    /// Runs the guides of the "guide" table. Each unfinished guide goes through its steps in order:
    /// a step waits until its trigger is ready (at once without one), then runs its command until
    /// the command finishes the step. A guide whose last step finished is kept as done in
    /// PlayerPrefs; an unfinished one starts over from its first step at the next start. Guides begin
    /// once the yard has opened, so no step runs under the logo or the loading screen, whose end
    /// closes every panel.
    /// </summary>
    public class GuideModule : AbstractModule
    {
        private class Guide
        {
            public List<TDGuide> steps = new List<TDGuide>();
            public int stepIndex;
            public ITrigger trigger;
        }

        private List<Guide> m_Guides = new List<Guide>();
        private bool m_IsStarted;

        private void StartGuides()
        {
            Dictionary<int, Guide> guides = new Dictionary<int, Guide>();
            List<TDGuide> rows = TDGuideTable.dataList;
            for (int i = 0; i < rows.Count; ++i)
            {
                if (PlayerPrefs.GetInt(GetFinishKey(rows[i].guideID), 0) == 1)
                {
                    continue;
                }
                Guide guide;
                if (!guides.TryGetValue(rows[i].guideID, out guide))
                {
                    guide = new Guide();
                    guides.Add(rows[i].guideID, guide);
                    m_Guides.Add(guide);
                }
                guide.steps.Add(rows[i]);
            }
            // Steps start after the list is complete, because a step may finish at once.
            foreach (Guide guide in m_Guides.ToArray())
            {
                StartStep(guide, 0);
            }
        }

        /// <summary>
        /// Starts the guides when the yard is first open. Triggers that send no event are only
        /// seen here, through isReady.
        /// </summary>
        public override void OnComLateUpdate(float dt)
        {
            if (!m_IsStarted)
            {
                if (TMonoSingleton<UIMgr>.S.FindPanel(UIID.YardPanel) == null)
                {
                    return;
                }
                m_IsStarted = true;
                StartGuides();
            }
            foreach (Guide guide in m_Guides.ToArray())
            {
                if (guide.trigger != null && guide.trigger.isReady)
                {
                    OnTriggerReady(guide);
                }
            }
        }

        private static string GetFinishKey(int guideID)
        {
            return "guide_finish_" + guideID;
        }

        private void StartStep(Guide guide, int stepIndex)
        {
            guide.stepIndex = stepIndex;
            if (stepIndex >= guide.steps.Count)
            {
                PlayerPrefs.SetInt(GetFinishKey(guide.steps[0].guideID), 1);
                m_Guides.Remove(guide);
                return;
            }
            TDGuide step = guide.steps[stepIndex];
            if (string.IsNullOrEmpty(step.trigger))
            {
                RunCommand(guide);
                return;
            }
            guide.trigger = (ITrigger)Activator.CreateInstance(GetGuideType(step.trigger));
            guide.trigger.SetParam(step.GetTriggerParam());
            guide.trigger.Start((bool isReady, ITrigger trigger) =>
            {
                if (isReady && trigger == guide.trigger)
                {
                    OnTriggerReady(guide);
                }
            });
        }

        private void OnTriggerReady(Guide guide)
        {
            guide.trigger.Stop();
            guide.trigger = null;
            RunCommand(guide);
        }

        private void RunCommand(Guide guide)
        {
            TDGuide step = guide.steps[guide.stepIndex];
            AbstractGuideCommand command = (AbstractGuideCommand)Activator.CreateInstance(GetGuideType(step.command));
            command.SetParam(step.GetCommandParam());
            command.Start(() => StartStep(guide, guide.stepIndex + 1));
        }

        /// <summary>
        /// Trigger and command names are class names in this namespace.
        /// </summary>
        private static Type GetGuideType(string className)
        {
            return Type.GetType("SydaTia.Game." + className, true);
        }
    }
}
