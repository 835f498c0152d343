/*
 * Shows one seat's chat bubble. A message is dispatched by type to text, emoji or voice display;
 * each of these hides the other elements first, then starts a timer that hides its own element
 * again. Timers run on Root.Instance, and the single coroutine handle lets a new message cancel
 * the previous timer before starting its own. Text-voice messages and emojis are looked up by ID
 * in the chat_msg and emoji tables, and sound and voice playback are requested through AppFacade
 * notifications.
 */
using Client.UIFramework.UI;
using Config;
using Data;
using Model.Vos;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace UI
{
    public class ChatNode : MonoBehaviour
    {
        [SerializeField]
        GameObject voice;

        [SerializeField]
        Text lab_msg;

        [SerializeField]
        GameObject emojiNode;

        [SerializeField]
        int maxTextWidth;

        Coroutine coroutine;

        public ChatNode()
        {
        }

        void Awake()
        {
            Hide();
        }

        /// <summary>
        /// Timers are started on Root.Instance, so they must be stopped through it using the stored
        /// handle.
        /// </summary>
        public void StopNodeCoroutines()
        {
            if (coroutine != null) Root.Instance.StopCoroutine(coroutine);
        }

        public void ShowChatMsg(ChatVo msg, int sex)
        {
            StopAllCoroutines();
            switch (msg.chatType)
            {
                case ChatType.Emoji:
                    ShowEmoji(msg);
                    break;
                case ChatType.Text:
                    ShowText(msg.data);
                    break;
                case ChatType.Voice:
                    ShowVoice(msg);
                    break;
                case ChatType.TextVoice:
                    ShowTextVoice(msg, sex);
                    break;
                // Interaction messages leave the node unchanged.
                case ChatType.Interaction:
                    break;
            }
        }

        System.Collections.IEnumerator Wait(float time, System.Action cb)
        {
            yield return new WaitForSeconds(time);
            cb();
        }

        private void ShowTextVoice(ChatVo msg)
        {
            var data = msg.data;
            var row = TableReader.Instance.TableRowByID("chat_msg", data);

            if (!row.IsNull())
            {
                var text = row["msg"].ToString();
                ShowText(text);
            }
        }

        private void ShowTextVoice(ChatVo msg, int sex)
        {
            var data = msg.data;
            var row = TableReader.Instance.TableRowByID("chat_msg", data);
            var facade = AppFacade.getInstance();

            if (!row.IsNull())
            {
                // The sex value picks the sound column, so 2 reads audio2 and 0 is treated as 1,
                // reading audio1. When AppConfig.SoundType is 3, the audio_l column with the same
                // number is read instead.
                if (sex == 0)
                {
                    sex = 1;
                }
                var text = row["msg"].ToString();
                var sound = row[string.Format("audio{0}", sex)].ToString();
                if (AppConfig.SoundType == 3)
                {
                    sound = row[string.Format("audio_l{0}", sex)].ToString();
                }

                ShowText(text);
                // The bubble text and the sound start together; the sound name is sent as a
                // PlaySound notification.
                facade.Notice("PlaySound", sound);
            }
        }

        private void ShowText(string str)
        {
            Hide();

            var fitter = lab_msg.gameObject.GetComponent<ContentSizeFitter>();
            // With a positive maxTextWidth, text longer than 10 characters gets a fixed width of
            // maxTextWidth and an unconstrained horizontal fit: 15 characters with a width of 300
            // stays 300 wide. Shorter text, or a width of 0 or less, takes its preferred size in
            // both directions.
            if (maxTextWidth > 0)
            {
                if (str.Length > 10)
                {
                    lab_msg.rectTransform.sizeDelta = new Vector2(maxTextWidth, lab_msg.rectTransform.sizeDelta.y);
                    fitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
                }
                else
                {
                    fitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
                    fitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
                }
            }
            else
            {
                fitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
                fitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
            }
            lab_msg.text = str;
            lab_msg.gameObject.SetActive(true);

            // Cancelling the earlier timer stops it from hiding this new text before this text's
            // own 2 seconds are up.
            StopNodeCoroutines();
            this.coroutine = Root.Instance.StartCoroutine(Wait(2f, () =>
            {
                lab_msg.gameObject.SetActive(false);
            }));
        }

        private void ShowVoice(ChatVo msg)
        {
            var path = msg.data;
            // msg.time is divided by 1000, and a result of 0 or less falls back to 2; the voice
            // icon stays visible for that many seconds.
            var time = msg.time/1000;
            if (time <= 0)
            {
                time = 2;
            }

            Hide();

            voice.SetActive(true);

            AppFacade.getInstance().Notice("YayaPlay", path);

            StopNodeCoroutines();
            this.coroutine = Root.Instance.StartCoroutine(Wait(time, () =>
            {
                voice.SetActive(false);
            }));
        }

        public void Clear()
        {
            // The gameObject check skips clearing once the Unity object has been destroyed.
            if (gameObject)
            {
                Util.Tool.RemoveChildren(emojiNode.transform);
                Hide();
            }
        }

        private void ShowEmoji(ChatVo msg)
        {
            Hide();

            var id = msg.data;
            var node = TableReader.Instance.TableRowByID("emoji", id);
            // An unknown emoji ID returns after Hide, leaving the node empty.
            if (node.IsNull())
            {
                return;
            }

            Util.Tool.RemoveChildren(emojiNode.transform);
            emojiNode.SetActive(true);

            // Load emoji
            GameObject go = ResourceMgr.Instance.LoadGameObject(node["path"].ToString(), true);
            if (go != null)
            {
                Tool.AddChild(emojiNode.transform, go.transform, false);
                var anim = go.GetComponent<FrameAnimationUgui>();
                if (anim != null)
                {
                    anim.Play();
                }
            }

            StopNodeCoroutines();
            this.coroutine = Root.Instance.StartCoroutine(Wait(2f, () =>
            {
                emojiNode.SetActive(false);
                Util.Tool.RemoveChildren(emojiNode.transform);
            }));
        }

        void Hide()
        {
            voice.SetActive(false);
            lab_msg.gameObject.SetActive(false);
            emojiNode.SetActive(false);
        }
    }
}
