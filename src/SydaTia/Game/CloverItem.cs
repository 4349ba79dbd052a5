/*
 * Shows one clover crop slot in the yard and harvests it. UpdateCropInfo must run first: it reads
 * the slot's CropInfo from the YardPanel by m_Index, keeps the panel, and shows a breathing clover
 * only when the crop is ready. HarvestCrops is reached through YardAreaLock when the pointer
 * presses or passes over the clover. It plays a sound, reports the harvest to the active gameplay
 * manager, and flies the image off before hiding the object. HarvestCrop skips the animation and
 * uses a fixed rate of 2.
 */
using UnityEngine;
using Ixberex;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace SydaTia.Game
{
    public class CloverItem : MonoBehaviour, IPointerEnterHandler
    {
        [SerializeField] private Image m_SelfImage;
        [SerializeField] private int m_Index;
        [SerializeField] private YardAreaLock m_AreaLock;

        private CropInfo m_Info;
        private YardPanel m_YardPanel;

        /// <summary>
        /// Null until UpdateCropInfo has run.
        /// </summary>
        public CropInfo cropInfo
        {
            get { return m_Info; }
        }

        public void UpdateCropInfo(YardPanel parentPanel)
        {
            m_Info = parentPanel.GetCropInfo(m_Index);
            m_YardPanel = parentPanel;

            if (m_Info.GetIsReady())
            {
                m_SelfImage.enabled = true;

                if (m_Info.GetIsCover())
                {
                    m_SelfImage.sprite = parentPanel.FindSprite("clover_166");
                }
                else
                {
                    // Values above 50 pick clover_160 and the rest clover_154, so a normal ready
                    // clover may change look on each refresh.
                    int ret = RandomHelper.Range(0, 100);
                    if (ret > 50)
                    {
                        m_SelfImage.sprite = parentPanel.FindSprite("clover_160");
                    }
                    else
                    {
                        m_SelfImage.sprite = parentPanel.FindSprite("clover_154");
                    }
                }

                // Killing old tweens and resetting scale first keeps a refresh from stacking a
                // second breathing loop on a clover left mid-pulse.
                gameObject.transform.DOKill();
                gameObject.transform.localScale = Vector3.one;

                Anim.PlayBreathEffect(gameObject.transform, 2.5f,true);
            }
            else
            {
                m_SelfImage.enabled = false;
            }
        }

        public void HarvestCrops(int rate)
        {
            if (m_Info.GetIsReady() == false)
            {
                return;
            }

            // Stops the breathing loop so it does not fight the fly tween for the transform.
            gameObject.transform.DOKill();
            TMonoSingleton<AudioMgr>.S.PlaySound(TDConstTable.QueryString(ConstType.SOUND_HARVEST_CROP, string.Empty));

            if (m_Info.GetIsCover())
            {
               FlySpecialClover(transform, m_SelfImage, 1.0f).OnComplete(OnCutAnimComplete);
            }
            else
            {
                FlyNormalClover(transform, m_SelfImage, 0.2f).OnComplete(OnCutAnimComplete);
            }

            // The harvest is reported at once, not when the flight ends; OnCutAnimComplete hides
            // the object later.
            TSingleton<GameplayMgr>.S.activeMgr.HarvestCrops(m_Info, rate);
        }

        public void HarvestCrop()
        {
            if (m_Info.GetIsReady() == false)
            {
                return;
            }

            transform.DOKill(false);
            OnCutAnimComplete();
            TSingleton<GameplayMgr>.S.activeMgr.HarvestCrops(m_Info,2);
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            m_AreaLock.CheckHarvestCrops();
        }

        void OnCutAnimComplete()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Reparents to worldUIRoot keeping world position, dips 0.2 below the start, pauses, then
        /// rises to 0.5 above it while fading. With duration 0.2 this is 0.2s down, 0.1s pause,
        /// then 0.4s up with a 0.4s fade, 0.7s in all.
        /// </summary>
        protected Sequence FlyNormalClover(Transform transform, Image image, float duration)
        {
            transform.DOKill(false);
            Vector3 position = transform.position;
            transform.SetParent(m_YardPanel.worldUIRoot, true);

            Vector3 downPosition = new Vector3(position.x, position.y - 0.2f, position.z);
            Vector3 upPosition = new Vector3(position.x, position.y + 0.5f, position.z);

            return DOTween.Sequence()
                .Append(transform.DOMove(downPosition, duration))
                .AppendInterval(0.1f)
                .Append(transform.DOMove(upPosition, duration * 2))
                .Join(image.DOFade(0, duration * 2));
        }

        /// <summary>
        /// Flies to worldUIRoot's own position, then 2 units above it. With duration 1.0 this is 1s
        /// in, 0.1s pause, then 2s up with a 2s fade, 3.1s in all.
        /// </summary>
        protected Sequence FlySpecialClover(Transform transform, Image image, float duration)
        {
            transform.DOKill(false);
            Vector3 position = transform.position;
            transform.SetParent(m_YardPanel.worldUIRoot, true);

            Vector3 targetPosition = m_YardPanel.worldUIRoot.position;
            Vector3 upPosition = new Vector3(targetPosition.x, targetPosition.y + 2, targetPosition.z);

            return DOTween.Sequence()
                .Append(transform.DOMove(targetPosition, duration))
                .AppendInterval(0.1f)
                .Append(transform.DOMove(upPosition, duration * 2))
                .Join(image.DOFade(0, duration * 2));

        }
    }
}
