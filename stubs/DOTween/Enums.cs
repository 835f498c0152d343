// Stand-in for DOTween's enums and callback type (the library is not available here): the values the code and bindings name.
namespace DG.Tweening
{
    public delegate void TweenCallback();

    // Numbered as DOTween numbers them; Unset means the default, OutQuad.
    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic }

    public enum PathType { Linear, CatmullRom }

    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public enum ScrambleMode { None, All, Uppercase, Lowercase, Numerals, Custom }
}
