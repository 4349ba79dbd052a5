/*
 * Scene singleton exposing an EasyTouch instance assigned in the Inspector through the serialized
 * field; the property reads and replaces that reference without any checks.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class EasyTouchMgr : TMonoSingleton<EasyTouchMgr>
    {
        [SerializeField]
        private HedgehogTeam.EasyTouch.EasyTouch m_EasyTouch;

        public HedgehogTeam.EasyTouch.EasyTouch easyTouch
        {
            get
            {
                return m_EasyTouch;
            }
            set
            {
                m_EasyTouch = value;
            }
        }

    }
}
