/*
 * Singleton utility manager whose one operation vibrates the device through Unity's
 * Handheld.Vibrate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

namespace Ixberex
{
    public class UtilityMgr : TSingleton<UtilityMgr>
    {
        public UtilityMgr()
        {

        }

        public void Vibrate()
        {
            Handheld.Vibrate();
        }
    }
}
