// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
    /// <summary>The main thread's context: what is posted runs in the next frame, as in Unity.</summary>
    class MainThreadContext : SynchronizationContext
    {
        readonly Queue<(SendOrPostCallback, object)> posted = new Queue<(SendOrPostCallback, object)>();

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (posted)
                posted.Enqueue((d, state));
        }

        internal void Pump()
        {
            (SendOrPostCallback, object)[] due;
            lock (posted)
            {
                due = posted.ToArray();
                posted.Clear();
            }
            foreach (var (d, state) in due)
                d(state);
        }
    }
}
