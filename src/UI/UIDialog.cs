/*
 * Popup dialog page whose data is either a plain string or a DialogInfo. Refresh turns the data
 * into a DialogInfo, and SetMsg chooses which buttons are visible and stores the callbacks.
 * OnClick closes the page and then runs the matching callback. The page and its nested types carry
 * SLua.CustomLuaClass for Lua binding.
 */
using System;
using Client.UIFramework.UI;
using Util;
using PureMVC.Patterns;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

namespace UI
{
    [SLua.CustomLuaClass]
    public class UIDialog : Page
    {
        public UIDialog() : base(UIType.PopUp, UIMode.DoNothing, UICollider.Normal)
        {
            uiPath = "ui/dialog/ui_dialog";
        }

        private Action _onOk;
        private Action _onCancel;

        public enum DialogTitle
        {
            Tips
        }

        [SLua.CustomLuaClass]
        public enum DialogType
        {
            NoButton,
            OneButton,
            TwoButton
        }

        private Text labMsg;
        private Text labTips;
        private Button btn_ok;
        private Button btn_close;
        private Button btn_one;
        private Button btn_cancel;

        public override void Awake(UnityEngine.GameObject go)
        {
            go.SetActive(false);
            labMsg = Get<Text>("labMsg");
            labTips = Get<Text>("labTips");
            btn_ok = Get<Button>("btn_ok");
            btn_close = Get<Button>("btn_close");
            btn_one = Get<Button>("btn_one");
            btn_cancel = Get<Button>("btn_cancel");
        }

        public override void Refresh()
        {
            SetMsg(GetMsg(data));
        }

        /// <summary>
        /// A string becomes a one-button dialog showing that text. Any other type yields
        /// default(DialogInfo): a no-button dialog with a null message and no callbacks, since
        /// NoButton is the first enum value.
        /// </summary>
        private DialogInfo GetMsg(object data)
        {
            if (data is string)
            {
                return new DialogInfo()
                {
                    msg = data.ToString(),
                    type = DialogType.OneButton
                };
            }
            if (data is DialogInfo)
            {
                return (DialogInfo) data;
            }
            return default(DialogInfo);
        }

        public override bool OnClick(Button btn, string name)
        {
            // Every button closes the page before its callback runs. btn_one and btn_ok both run
            // the ok callback, btn_cancel runs the cancel callback, and btn_close runs none.
            switch (name)
            {
                case "btn_close":
                    ClosePage(this);
                    break;
                case "btn_cancel":
                    ClosePage(this);
                    if (_onCancel != null)
                    {
                        _onCancel();
                    }
                    break;
                case "btn_ok":
                    ClosePage(this);
                    if (_onOk != null)
                    {
                        _onOk();
                    }
                    break;
                case "btn_one":
                    ClosePage(this);
                    if (_onOk != null)
                    {
                        _onOk();
                    }
                    break;
            }
            // Returns true for any name, whether or not it was handled.
            return true;
        }



        public void SetMsg(DialogInfo msg)
        {
            string content = msg.msg;
            string tips = string.Empty;
            // Null or empty tips are shown as an empty string.
            if (!string.IsNullOrEmpty(msg.tips))
            {
                tips = msg.tips;
            }
            var type = msg.type;
            // Callbacks are replaced on every refresh, so callbacks from an earlier message are
            // dropped.
            _onOk = msg.onOk;
            _onCancel = msg.onCancel;
            // Each type shows exactly one button set: ok and cancel for TwoButton, btn_one for
            // OneButton, and btn_close for NoButton.
            btn_ok.gameObject.SetActive(type == DialogType.TwoButton);
            btn_cancel.gameObject.SetActive(type == DialogType.TwoButton);
            btn_one.gameObject.SetActive(type == DialogType.OneButton);
            btn_close.gameObject.SetActive(type == DialogType.NoButton);
            labMsg.text = content;
            labTips.text = tips;
        }


        /// <summary>
        /// Value type carrying the dialog's text, button layout and callbacks; OnOk and OnCancel
        /// invoke their callback only when it is set.
        /// </summary>
        [SLua.CustomLuaClass]
        public struct DialogInfo
        {
            public string msg;
            public string tips;
            public string labTop;
            public Image centerimg;
            public DialogType type;
            public Action onOk;
            public Action onCancel;
            public DialogTitle title;

            public void OnOk()
            {
                if (onOk != null)
                {
                    onOk();
                }
            }

            public void OnCancel()
            {
                if (onCancel != null)
                {
                    onCancel();
                }
            }
        }
    }
}
