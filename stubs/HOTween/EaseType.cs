// Stand-in for HOTween (the tween package): a real tween of the named property, advanced each frame.
namespace Holoville.HOTween
{
    public enum EaseType
    {
        Linear
    }
}
