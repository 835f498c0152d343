// Stand-in for DOTween's animation components (the library is not available here): the types the bindings name, empty.
using UnityEngine;

namespace DG.Tweening.Core
{
    public class ABSAnimationComponent : MonoBehaviour { }
}

namespace DG.Tweening
{
    public class DOTweenAnimation : Core.ABSAnimationComponent { }

    public static class DOTweenAnimationExtensions { }
}
