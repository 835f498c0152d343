/*
 * Holds references to a UI hierarchy's layer transforms, its camera and the scene's EventSystem,
 * and exposes the most recently awakened instance through a static accessor. Awake fills every
 * reference by name lookup and keeps the object alive across scene loads, so other code should
 * read Instance and its properties only after Awake has run.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Client
{
    namespace UIFramework
    {
        namespace UI
        {
            public class Root : UnityEngine.MonoBehaviour
            {

                private EventSystem _event;
                public EventSystem Event
                {
                    get { return _event; }
                    set { _event = value; }
                }

                private Transform _root;
                public Transform root
                {
                    get { return _root; }
                    set { _root = value; }
                }



                private Transform _fixedRoot;
                public Transform fixedRoot
                {
                    get { return _fixedRoot; }
                    set { _fixedRoot = value; }
                }



                private Transform _normalRoot;
                public Transform normalRoot
                {
                    get { return _normalRoot; }
                    set { _normalRoot = value; }
                }
                private Transform _popupRoot;
                public Transform popupRoot
                {
                    get { return _popupRoot; }
                    set { _popupRoot = value; }
                }

                private Camera m_Camera;
                public Camera uiCamera
                {
                    get { return m_Camera; }
                    set { m_Camera = value; }
                }


                /// <summary>
                /// Requires a scene object named "EventSystem" with an EventSystem component and a
                /// child named "Camera" with a Camera. If either object is absent, GetComponent is
                /// called on null and Awake throws. The root and layer transforms are found by path
                /// under this object and stay null if missing.
                /// </summary>
                void Awake()
                {
                    // Assigned before the lookups, so Instance is already set even if a later
                    // lookup throws.
                    _instance = this;
                    _event = UnityEngine.GameObject.Find("EventSystem").GetComponent<EventSystem>();
                    _root = transform.Find("Root");
                    _fixedRoot = transform.Find("Root/FixedRoot");
                    _normalRoot = transform.Find("Root/NormalRoot");
                    _popupRoot = transform.Find("Root/PopupRoot");

                    m_Camera = transform.Find("Camera").GetComponent<Camera>();
                    GameObject.DontDestroyOnLoad(transform.gameObject);
                }

                /// <summary>
                /// Each Awake overwrites this, so with two Root objects Instance returns the one
                /// awakened last; it is null until the first Awake.
                /// </summary>
                private static Root _instance;

                public static Root Instance
                {
                    get
                    {

                        return _instance;
                    }

                }

                /// <summary>
                /// Starts true and changes only through the setter.
                /// </summary>
                bool _isLandscape = true;

                public bool isLandscape
                {
                    get { return _isLandscape; }
                    set { _isLandscape = value; }

                }

            }
        }
    }
}
