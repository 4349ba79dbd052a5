using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// Owns the weekly check-in state; InitSignSystem loads it from the saved prefs at start-up.
    /// </summary>
    public class SignSystem : TSingleton<SignSystem>
    {
        private WeekSignState m_WeekSignState;

        public WeekSignState weekSignState
        {
            get { return m_WeekSignState; }
        }

        public void InitSignSystem()
        {
            m_WeekSignState = new WeekSignState();
        }
    }
}
