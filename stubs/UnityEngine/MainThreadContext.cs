// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
    /// <summary>The main thread's context: what is posted runs in the next frame.</summary>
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
            while (true)
            {
                (SendOrPostCallback d, object state) next;
                lock (posted)
                {
                    if (posted.Count == 0)
                        return;
                    next = posted.Dequeue();
                }
                next.d(next.state);
            }
        }
    }
}
