// Stand-in for HOTween (the tween package): a real tween of the named property, advanced each frame.
namespace Holoville.HOTween
{
    public class TweenParms
    {
        internal string property;
        internal object endValue;

        public TweenParms Prop(string name, object endValue)
        {
            property = name;
            this.endValue = endValue;
            return this;
        }

        /// <summary>Only Linear is used.</summary>
        public TweenParms Ease(EaseType easeType)
        {
            return this;
        }
    }
}
