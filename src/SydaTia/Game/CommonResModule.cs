/*
 * Module that holds shared audio resources in the resource holder and sets the default button
 * click sound; its awake hook does nothing.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class CommonResModule : AbstractModule
    {
        public static string[] PRE_LOAD_SHADERS = new string[] { "Cartoon" };

        protected override void OnComAwake()
        {
        }

        /// <summary>
        /// The button sound key is queried twice: once to hold the resource and once for the click
        /// sound.
        /// </summary>
        private void HoldCommonAudio()
        {
            TSingleton<ResHolder>.S.AddRes(TDConstTable.QueryString(ConstType.SOUND_DEFAULT_BUTTON));
            SoundButton.defaultClickSound = TDConstTable.QueryString(ConstType.SOUND_DEFAULT_BUTTON);
            TSingleton<ResHolder>.S.AddRes(TDConstTable.QueryString(ConstType.SOUND_HARVEST_CROP));
        }

    }
}
