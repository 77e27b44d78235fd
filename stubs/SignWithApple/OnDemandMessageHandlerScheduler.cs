// Stand-in for the Apple sign-in plug-in (Unity "Sign in with Apple" plug-in, placed by the project under com.avalon.*): the
// scheduler that holds the plug-in's callbacks until the caller pumps it with Update().
using System;
using System.Collections.Generic;

namespace com.avalon.messageHandler
{
    public class OnDemandMessageHandlerScheduler
    {
        private readonly Queue<Action> pending = new Queue<Action>();

        internal void Schedule(Action callback)
        {
            pending.Enqueue(callback);
        }

        /// <summary>
        /// Runs the callbacks queued so far.
        /// </summary>
        public void Update()
        {
            while (pending.Count > 0)
            {
                pending.Dequeue()();
            }
        }
    }
}
