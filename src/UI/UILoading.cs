using System.Collections;
using Client.UIFramework;
using Client.UIFramework.UI;
using Data;
using Util;
using PureMVC.Patterns;
using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Config;
using Mvc.View;
using Object = UnityEngine.Object;

namespace UI
{
    public class UILoading : Page
    {
        public UILoading() : base(UIType.PopUp, UIMode.HideOther, UICollider.Normal)
        {
            uiPath = "ui/loading/ui_loading";
        }

        private GameObject msg;

        private Text labMsg;
        int delay;

        bool status;


        internal struct LoadingInfo
        {
            public string msg;
            public int delay;


            public LoadingInfo(string msg, int delay)
            {
                this.msg = msg;
                this.delay = delay;
            }
        }

        public override void Awake(GameObject go)
        {
            msg = Get<GameObject>("msg");
            labMsg = Get<Text>("labMsg");

            msg.SetActive(false);
        }

        public override void Refresh()
        {
            SetMsg(GetMsg(data));
            base.Refresh();
        }

        IEnumerator DelayShow()
        {
            yield return new WaitForSeconds(delay/1000f);
            msg.SetActive(true);
        }


        public override void Active()
        {
            status = true;
            if (isActive() && msg.activeSelf)
            {
                return;
            }
            base.Active();
            

            if (msg.activeSelf)
            {
                StopAllCoroutine();
            }
            else
            {
                StartCoroutine(DelayShow());
            }
        }

        IEnumerator DelayHide()
        {
            yield return new WaitForSeconds(0.1f);
            if (status)
            {
                yield break;
            }
            msg.SetActive(false);
            base.Hide();
        }

        public override void Hide()
        {
            status = false;
            StopAllCoroutine();
            StartCoroutine(DelayHide());
        }

        private LoadingInfo GetMsg(object data)
        {
            if (data is string)
            {
                return new LoadingInfo(data.ToString(), 500);
            }
            if (data is LoadingInfo)
            {
                return (LoadingInfo) data;
            }
            return default(LoadingInfo);
        }

        private void SetMsg(LoadingInfo msg)
        {
            labMsg.text = msg.msg;
            delay = msg.delay;
        }
    }
}
