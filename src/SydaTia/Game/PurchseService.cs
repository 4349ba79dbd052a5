/*
 * Static purchase handlers that mark ad removal by setting DatabaseModule flag keys to 1 in
 * PlayerPrefs; the flags reach disk when PlayerPrefs is saved.
 */
using SydaTia.Game;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class PurchseService
    {
        public static void RemoveAds()
        {
            PlayerPrefs.SetInt(DatabaseModule.IS_REMOVEAD_KEY, 1);
        }

        public static void RemoveAllAD()
        {
            PlayerPrefs.SetInt(DatabaseModule.IS_REMOVEALLAD_KEY, 1);
        }
    }
}
