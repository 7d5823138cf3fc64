// Stand-in for HOTween (the tween package): a real tween of the named property, advanced each frame.
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween
{
    public class HOTween : MonoBehaviour
    {
        static HOTween runner;
        readonly List<Tweener> tweens = new List<Tweener>();

        /// <summary>Tweens the property from its value now to endValue over duration seconds.</summary>
        public static Tweener To(object target, float duration, TweenParms parms)
        {
            if (runner == null)
            {
                var go = new GameObject("HOTween");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<HOTween>();
            }
            var property = target.GetType().GetProperty(parms.property);
            var tween = new Tweener { target = target, property = property, from = property.GetValue(target), to = parms.endValue, duration = duration };
            runner.tweens.Add(tween);
            return tween;
        }

        void Update()
        {
            tweens.RemoveAll(t => t.target is Object o && o == null || !t.Advance(Time.deltaTime));
        }
    }
}
