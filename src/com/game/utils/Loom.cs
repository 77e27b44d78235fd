using System;
using System.Collections.Generic;

namespace com.game.utils
{
    /// <summary>
    /// Hands work from other threads (the socket, HTTP replies) to the main thread: Update, called
    /// once per frame, runs what was queued. pause only records that the application is paused;
    /// its readers decide what to skip.
    /// </summary>
    public class Loom
    {
        private static readonly Loom instance = new Loom();

        private readonly Queue<KeyValuePair<Action<object>, object>> queue = new Queue<KeyValuePair<Action<object>, object>>();

        public bool pause;

        public static Loom getInstance()
        {
            return instance;
        }

        public void QueueOnMainThread(Action<object> action, object param)
        {
            lock (queue)
            {
                queue.Enqueue(new KeyValuePair<Action<object>, object>(action, param));
            }
        }

        /// <summary>
        /// Runs the actions queued before this call, in order. One is taken at a time, so if an
        /// action throws, the ones after it stay queued for the next frame.
        /// </summary>
        public void Update()
        {
            int count;
            lock (queue)
            {
                count = queue.Count;
            }
            for (int i = 0; i < count; i++)
            {
                KeyValuePair<Action<object>, object> item;
                lock (queue)
                {
                    item = queue.Dequeue();
                }
                item.Key(item.Value);
            }
        }
    }
}
