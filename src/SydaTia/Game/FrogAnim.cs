/*
 * Shows a frog sprite animation and a tap-to-chat bubble for one configured frog state, and hides
 * itself whenever the frog's current event is in another state. Start checks the gameplay
 * manager's current time event, and OnFrogStateChange checks the stored current event again each
 * time the state-change event fires; on a match both call UpdateAnim, which picks a random
 * animation row for the state and gives ImageSpriteAnim a list of frame names. A tap adds a click
 * for the state, builds a query vector for the chat engine and types the chosen line into the
 * bubble with DOTween. m_IsSpeaking blocks further taps until the typing and a one-second pause
 * are over.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class FrogAnim : MonoBehaviour
    {
        [SerializeField]
        private ImageSpriteAnim m_ImageAnim;
        [SerializeField]
        private FrogState m_FrogState;
        [SerializeField]
        private Button m_FrogBody;
        [SerializeField]
        private Image m_FrogChatBG;
        [SerializeField]
        private Text m_FrogChat;

        /// <summary>
        /// Falls back to the Button on this object when none is assigned, and caches it in the
        /// serialized field.
        /// </summary>
        private Button frogBody
        {
            get
            {
                if (m_FrogBody == null)
                {
                    m_FrogBody = GetComponent<Button>();
                }

                return m_FrogBody;
            }
        }

        private TDLanguage m_TDData;

        private void Awake()
        {
            if (m_ImageAnim == null)
            {
                m_ImageAnim = GetComponent<ImageSpriteAnim>();
            }

            frogBody.onClick.AddListener(OnBodyTouch);

            // The bubble starts hidden and is shown only while a line is being typed.
            m_FrogChatBG.gameObject.SetActive(false);
            // Registered here and removed in OnDestroy, so a new current event while the scene is
            // open shows the instance of its state.
            TSingleton<EventSystem>.S.Register(EventID.OnFrogStateChange, OnFrogStateChange);
        }

        void OnDestroy()
        {
            TSingleton<EventSystem>.S.UnRegister(EventID.OnFrogStateChange, OnFrogStateChange);
        }

        /// <summary>
        /// The frog's current event is set only after the new event is added, so the state is read
        /// from its data, as Start reads it from the frog.
        /// </summary>
        private void OnFrogStateChange(int key, params object[] args)
        {
            var frogEvent = DataClassHandler<FrogInfo>.data.GetCurrentEvent();
            bool show = frogEvent != null && frogEvent.GetFrogState() == m_FrogState;
            gameObject.SetActive(show);
            if (show)
            {
                UpdateAnim();
            }
        }

        private bool m_IsSpeaking;

        void OnBodyTouch()
        {
            // A tap while a line is still being typed is ignored, so the click count and the
            // bubble change only once per line.
            if (m_IsSpeaking) return;

            m_IsSpeaking = true;
            m_FrogChatBG.gameObject.SetActive(true);
            DataClassHandler<FrogAIInfo>.data.AddClickCount(m_FrogState);
            SelectChatMsg();
        }

        private void SelectChatMsg()
        {
            // Entry 0 holds this state's click count. Entries 1 to 5 hold 100 only at the index
            // equal to the state's integer value, and entry 6 is fixed at 100. For example, a
            // state of 2 gives 0,100,0,0,0 in entries 1 to 5.
            VectorData vectorData = new VectorData(TDFrogChat.PROP_DIMENSION);
            vectorData[0] = DataClassHandler<FrogAIInfo>.data.GetFrogStateAIInfo(m_FrogState).GetClickCount();

            for (int i = 1; i < 6; i++)
            {
                vectorData[i] = i == (int)m_FrogState ? 100 : 0;
            }
            vectorData[6] = 100;
            TMonoSingleton<FrogChatEngine>.S.engine.SortData(vectorData);
            
            // GetData runs after SortData has been given this vector, and it is passed a random
            // index from RandomHelper.Range(0, 2).
            TDFrogChat data = TMonoSingleton<FrogChatEngine>.S.engine.GetData(RandomHelper.Range(0, 2)) as TDFrogChat; 
            PlayChatAnim(data.GetChat());
        }

        private void PlayChatAnim(string msg)
        {
            m_FrogChat.text = string.Empty;
            Sequence s = DOTween.Sequence();
            // Typing time is 0.2 seconds per character, so a 10-character line takes 2 seconds. A
            // 1-second interval follows before OnChatAnimFinish clears the speaking flag and hides
            // the bubble.
            s.Append(m_FrogChat.DOText(msg, msg.Length * 0.2f))
                .AppendInterval(1)
                .OnComplete(OnChatAnimFinish);
        }

        private void OnChatAnimFinish()
        {
            m_IsSpeaking = false;
            m_FrogChatBG.gameObject.SetActive(false);
        }

        void Start()
        {
            // Start reads the current time event from the gameplay manager, not from FrogInfo. A
            // null event or a different state deactivates the object.
            var frogEvent = TSingleton<GameplayMgr>.S.frog.GetCurrentTimeEvent();
            if (frogEvent == null)
            {
                gameObject.SetActive(false);
                return;
            }
            if (frogEvent.GetFrogState() != m_FrogState)
            {
                gameObject.SetActive(false);
                return;
            }

            gameObject.SetActive(true);
            UpdateAnim();
        }

        void UpdateAnim()
        {
            var tdFrogAnimList = TDFrogAnimTable.GetFrogAnimByState(m_FrogState);
            // Picks a random row for the state. Frame names count up from firstFrame: spritesName
            // "a" with firstFrame 3 and frameCount 2 gives a_3 and a_4.
            var tdFrogAnim = tdFrogAnimList[RandomHelper.Range(0, tdFrogAnimList.Count)];
            string[] spriteNames = new string[tdFrogAnim.frameCount];
            for (int i = 0; i < spriteNames.Length; i++)
            {
                spriteNames[i] = string.Format("{0}_{1}", tdFrogAnim.spritesName, i + tdFrogAnim.firstFrame);
            }
            m_ImageAnim.spriteNames = spriteNames;
        }

        void OnDisable()
        {
            // Stops any coroutines running on this component when it is disabled, for example when
            // OnFrogStateChange hides it.
            StopAllCoroutines();
        }
    }
}
