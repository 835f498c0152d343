using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The layer a page's view is put under.
/// </summary>
public enum UIType {
    Normal = 0,
    Fixed = 1,
    PopUp = 2,
    None = 3,
}

/// <summary>
/// HideOther hides every other shown page when this one shows, and shows them again when it hides.
/// </summary>
public enum UIMode {
    DoNothing,
    HideOther,
}

/// <summary>
/// Normal puts a blank background under the view that takes the clicks meant for what is behind it.
/// </summary>
public enum UICollider {
    None,
    Normal,
}

namespace Client.UIFramework.UI {
    public class Page : IBindDelegate {

        // ====================================================================

        public static Func<string, UnityEngine.Object> delegateSyncLoadUI;

        // Pages by name (the page's type name); each keeps its view until ClearNodes forgets it.
        private static Dictionary<string, Page> allPages = new Dictionary<string, Page>();

        public string name;
        public string uiPath;
        public object data;
        public GameObject gameObject;
        public Transform transform;
        public Binding binding;
        public bool isActived;

        private UIType type;
        private UIMode mode;
        private UICollider collider;
        private List<Coroutine> coroutines = new List<Coroutine>();
        // The pages that this page's HideOther shows hid; they show again when it hides.
        private List<Page> hiddenPages = new List<Page>();

        // ====================================================================

        public Page(UIType type, UIMode mod, UICollider col) {
            this.type = type;
            this.mode = mod;
            this.collider = col;
        }

        // ====================================================================

        virtual public void Awake(GameObject go) {
        }

        virtual public void Refresh() {
        }

        /// <summary>
        /// Shows the view over the other views of its layer.
        /// </summary>
        virtual public void Active() {
            isActived = true;
            gameObject.SetActive(true);
            transform.SetAsLastSibling();
        }

        virtual public void Hide() {
            isActived = false;
            gameObject.SetActive(false);
            // Hidden under another page's HideOther, it keeps its own hidden pages until it comes back.
            foreach (Page other in allPages.Values) {
                if (other.hiddenPages.Contains(this)) {
                    return;
                }
            }
            List<Page> hidden = new List<Page>(hiddenPages);
            hiddenPages.Clear();
            foreach (Page page in hidden) {
                if (page.gameObject != null && !page.isActive()) {
                    page.Active();
                }
            }
        }

        virtual public bool OnClick(Button btn, string name) {
            return true;
        }

        virtual public void OnPress(string name, bool isPress) {
        }

        virtual public bool OnValueChange(Toggle toggle, string name, bool ret) {
            return true;
        }

        virtual public void OnBind(string name, UnityEngine.Object o) {
        }

        public bool isActive() {
            return isActived && gameObject != null && gameObject.activeSelf;
        }

        /// <summary>
        /// Reads a value the view's Binding bound by name; null without a Binding.
        /// </summary>
        public T Get<T>(string name) where T : UnityEngine.Object {
            if (binding == null) {
                return null;
            }
            return binding.Get<T>(name);
        }

        /// <summary>
        /// Runs on Root.Instance, which stays active while the page's view comes and goes.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) {
            Coroutine c = Root.Instance.StartCoroutine(routine);
            coroutines.Add(c);
            return c;
        }

        /// <summary>
        /// Stops only the coroutines this page started.
        /// </summary>
        public void StopAllCoroutine() {
            if (Root.Instance != null) {
                for (int i = 0; i < coroutines.Count; i++) {
                    if (coroutines[i] != null) {
                        Root.Instance.StopCoroutine(coroutines[i]);
                    }
                }
            }
            coroutines.Clear();
        }

        // ====================================================================

        private void Show(object pageData) {
            if (gameObject == null) {
                Bind.bind();
                GameObject go = delegateSyncLoadUI(uiPath) as GameObject;
                if (go == null) {
                    Debug.LogError("Page " + name + " can't load " + uiPath);
                    return;
                }
                gameObject = go;
                transform = go.transform;
                AnchorUIGameObject(go);
                binding = go.GetComponent<Binding>();
                if (binding) {
                    binding.InitBinding(this);
                }
                Awake(go);
            }
            // Shown again, it is no longer one that another page's HideOther hid.
            foreach (Page other in allPages.Values) {
                other.hiddenPages.Remove(this);
            }
            // Refresh sees the new data before Active shows the view.
            data = pageData;
            Refresh();
            Active();
            if (mode == UIMode.HideOther) {
                HideOther(this);
            }
        }

        private void AnchorUIGameObject(GameObject go) {
            Root root = Root.Instance;
            if (root != null) {
                Transform parent = root.root;
                if (type == UIType.Normal) {
                    parent = root.normalRoot;
                } else if (type == UIType.Fixed) {
                    parent = root.fixedRoot;
                } else if (type == UIType.PopUp) {
                    parent = root.popupRoot;
                }
                if (parent != null) {
                    transform.SetParent(parent, false);
                }
            }
            if (collider == UICollider.Normal) {
                // Stretched over the whole view and drawn first, so it lies under everything else.
                GameObject bg = new GameObject("Collider");
                RectTransform rect = bg.AddComponent<RectTransform>();
                rect.SetParent(transform, false);
                rect.SetAsFirstSibling();
                rect.anchorMin = Vector2.zero;
                rect.anchorMax = Vector2.one;
                rect.sizeDelta = Vector2.zero;
                Image img = bg.AddComponent<Image>();
                img.color = new Color(0f, 0f, 0f, 0f);
            }
        }

        private static void HideOther(Page keep) {
            foreach (Page page in new List<Page>(allPages.Values)) {
                if (page != keep && page.isActive()) {
                    keep.hiddenPages.Add(page);
                    page.Hide();
                }
            }
        }

        // ====================================================================

        public static void ShowPage<T>() where T : Page, new() {
            string pageName = typeof(T).ToString();
            Page page;
            if (!allPages.TryGetValue(pageName, out page)) {
                page = new T();
            }
            ShowPage(pageName, page, null);
        }

        /// <summary>
        /// A page already kept under the name is shown instead of the one passed.
        /// </summary>
        public static void ShowPage(string pageName, Page pageInstance, object pageData) {
            if (string.IsNullOrEmpty(pageName) || pageInstance == null) {
                Debug.LogError("ShowPage needs a name and a page");
                return;
            }
            Page page;
            if (!allPages.TryGetValue(pageName, out page)) {
                page = pageInstance;
                allPages.Add(pageName, page);
            }
            if (string.IsNullOrEmpty(page.name)) {
                page.name = pageName;
            }
            page.Show(pageData);
        }

        public static void ClosePage(string pageName) {
            Page page;
            if (pageName != null && allPages.TryGetValue(pageName, out page)) {
                ClosePage(page);
            }
        }

        public static void ClosePage(Page page) {
            // A page whose view never loaded has nothing to hide.
            if (page != null && page.gameObject != null) {
                page.Hide();
            }
        }

        /// <summary>
        /// Forgets every page; their views stay where they are.
        /// </summary>
        public static void ClearNodes() {
            allPages.Clear();
        }
    }
}
