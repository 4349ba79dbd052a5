namespace Ixberex
{
    /// <summary>
    /// Floating message: shows a text in EngineUI.FloatMessagePanel for a short time.
    /// </summary>
    public class FloatMessage : TSingleton<FloatMessage>
    {
        /// <summary>
        /// A message shown while another is up replaces it.
        /// </summary>
        public void ShowMsg(string msg)
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(EngineUI.FloatMessagePanel, msg);
        }
    }
}
