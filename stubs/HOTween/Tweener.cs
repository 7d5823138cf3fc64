// Stand-in for HOTween (the tween package): a real tween of the named property, advanced each frame.
using System;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public class Tweener
    {
        internal object target;
        internal PropertyInfo property;
        internal object from, to;
        internal float duration, elapsed;

        /// <summary>False once done.</summary>
        internal bool Advance(float deltaTime)
        {
            elapsed += deltaTime;
            float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            object value = to;
            if (from is Quaternion q)
                value = Quaternion.Slerp(q, (Quaternion)to, t);
            else if (from is Vector3 v)
                value = Vector3.Lerp(v, (Vector3)to, t);
            else if (from is float f)
                value = f + ((float)to - f) * t;
            property.SetValue(target, value);
            return t < 1;
        }
    }
}
