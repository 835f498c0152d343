// Stand-in for the third-party plugins the bindings name (Umeng analytics, UniWebView, Facebook helper, image picker, UI flip effect): the types only.
using UnityEngine;

namespace Umeng
{
    public class GA { }
}

namespace Kakera
{
    public class Unimgpicker : MonoBehaviour { }
}

namespace UnityEngine.UI.Extensions
{
    public class UIFlippable : MonoBehaviour { }
}

public class UniWebView : MonoBehaviour { }

public class FacebookHelper { }
