/*
 * Sets up an AdDisplayer fluently: each setter writes straight into the displayer's fields and
 * returns this builder so calls chain, for example
 * Builder().SetFirstADName(name).SetMaxWaitTime(5).Show().
 */
using System;

namespace Ixberex
{
    /// <summary>
    /// Sets up an AdDisplayer; Show starts it.
    /// </summary>
    public class AdDisplayerBuilder
    {
        private AdDisplayer m_Displayer;

        public AdDisplayerBuilder(AdDisplayer displayer)
        {
            m_Displayer = displayer;
        }

        /// <summary>
        /// A name left unset stays null and is skipped when the displayer tries to show.
        /// </summary>
        public AdDisplayerBuilder SetFirstADName(string name)
        {
            m_Displayer.firstAdName = name;
            return this;
        }

        public AdDisplayerBuilder SetAlternativeAdName(string name)
        {
            m_Displayer.alternativeAdName = name;
            return this;
        }

        /// <summary>
        /// Seconds the displayer waits for a load when neither ad is ready; if never set it is 0.
        /// </summary>
        public AdDisplayerBuilder SetMaxWaitTime(float seconds)
        {
            m_Displayer.maxWaitTime = seconds;
            return this;
        }

        public AdDisplayerBuilder SetRewardID(string rewardID)
        {
            m_Displayer.rewardID = rewardID;
            return this;
        }

        public AdDisplayerBuilder SetOnAdShowResultCallback(Action<bool, bool, string> callback)
        {
            m_Displayer.callback = callback;
            return this;
        }

        public void Show()
        {
            m_Displayer.Show();
        }
    }
}
