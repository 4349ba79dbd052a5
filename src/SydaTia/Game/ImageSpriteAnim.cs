/*
 * Cycles an Image through named sprites from a SpritesData asset on a repeating timer. The asset
 * is either assigned in the inspector or loaded by resource name through a ResLoader that this
 * component owns and recycles. Awake and the spriteNames and spriteDataRes setters all rebuild the
 * sprite array and restart the timer. Each rebuild first cancels the old timer and drops any
 * loaded asset. frameDuration must be set before those setters, because the timer reads it only
 * when posted.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class ImageSpriteAnim : MonoBehaviour
    {
        [SerializeField]
        private Image m_TargetImage;
        [SerializeField]
        private SpritesData m_SpriteData;
        [SerializeField]
        private string[] m_SpritesNames;
        [SerializeField]
        private float m_Duration = 1;
        [SerializeField]
        private bool m_AutoAdjustSize;

        private Sprite[] m_SpritesArray;

        private int m_TimerID;

        private int m_CurrentIndex;

        private ResLoader m_ResLoader;

        private string m_SpriteDataRes;

        public float frameDuration
        {
            get { return m_Duration; }
            set { m_Duration = value; }
        }

        public Image targetImage
        {
            get
            {
                if (m_TargetImage == null)
                {
                    m_TargetImage = GetComponent<Image>();
                }
                return m_TargetImage;
            }
        }

        public string[] spriteNames
        {
            get { return m_SpritesNames; }
            set
            {
                m_SpritesNames = value;
                UpdateSprites();
            }
        }

        public string spriteDataRes
        {
            set
            {
                m_SpriteDataRes = value;
                UpdateSprites();
            }
        }

        #region MonoBehavior
        void Awake()
        {
            UpdateSprites();
        }

        private void UpdateSprites()
        {
            CleanPreRes();

            // With no image or no names there is nothing to animate, and the cancelled timer stays
            // off.
            if (targetImage == null || m_SpritesNames == null || m_SpritesNames.Length == 0)
            {
                return;
            }

            // An assigned asset with sprites takes priority; the resource name is used only when
            // none is set or it is empty.
            if (m_SpriteData == null || m_SpriteData.spritesList.Count == 0)
            {
                if (string.IsNullOrEmpty(m_SpriteDataRes))
                {
                    return;
                }

                m_ResLoader = ResLoader.Allocate(string.Empty, null);
                m_SpriteData = m_ResLoader.LoadSync(m_SpriteDataRes) as SpritesData;
            }

            if (m_SpriteData == null || m_SpriteData.spritesList.Count == 0)
            {
                return;
            }

            m_SpritesArray = new Sprite[m_SpritesNames.Length];
            for (int i = 0; i < m_SpritesNames.Length; ++i)
            {
                m_SpritesArray[i] = m_SpriteData.Find(m_SpritesNames[i]);
            }

            // Shows a frame at once so the image is not left unchanged for the first interval.
            OnTimeReach(0);
            m_TimerID = TMonoSingleton<Timer>.S.Post2Scale(OnTimeReach, m_Duration, -1);
        }

        void OnTimeReach(int count)
        {
            // The index advances before use, so from 0 the first frame shown is index 1. With 3
            // frames the order is 1, 2, 0, 1. The index is not reset between rebuilds.
            m_CurrentIndex = (++m_CurrentIndex) % m_SpritesArray.Length;
            // m_TargetImage is already filled by the targetImage check in UpdateSprites before any
            // tick.
            m_TargetImage.sprite = m_SpritesArray[m_CurrentIndex];
            if (m_AutoAdjustSize)
            {
                m_TargetImage.SetNativeSize();
            }
        }

        private void CleanPreRes()
        {
            // SpritesData loaded from spriteDataRes goes with its loader, so the next update loads
            // the resource named then.
            if (m_ResLoader != null)
            {
                m_ResLoader.Recycle2Cache();
                m_ResLoader = null;
                m_SpriteData = null;
            }

            // A timer ID of 0 means no timer is running.
            if (m_TimerID > 0)
            {
                TMonoSingleton<Timer>.S.Cancel(m_TimerID);
                m_TimerID = 0;
            }
        }

        void OnDestroy()
        {
            // Cleanup is skipped while the application quits, so the loader and the Timer
            // singleton are not touched then.
            if(MonoSingleton.isApplicationQuit)
            {
                return;
            }

            CleanPreRes();
        }
        #endregion
    }
}
