/*
 * A minimal publish and subscribe mechanism. Callbacks take the value by reference, and Publish
 * calls them in subscription order on one shared copy, so a change made by one callback is seen by
 * the ones after it.
 */
using System;
using System.Collections.Generic;

namespace ObriRa.Common
{
    public class EventBase
    {
        public EventBase()
        {
        }
    }

    public class CompositePresentationEvent<T> : EventBase where T : new()
    {
        private List<RefAction<T>> handlers = new List<RefAction<T>>();
        public void Subscribe(RefAction<T> callback)
        {
            handlers.ForEach(p =>
                {
                    p.Equals(callback);
                });
            // Duplicates are kept: a callback added twice runs twice per Publish, and UnSubscribe
            // removes one occurrence.
            handlers.Add(callback);
        }

        public void UnSubscribe(RefAction<T> callback)
        {
            handlers.Remove(callback);
        }

        public void Publish(T parameter)
        {
            try
            {
                // An exception in any callback stops the remaining ones and is only logged, so
                // Publish never throws for it.
                handlers.ForEach(p => { p(ref parameter); });
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteErrorLog("Error", ex);
            }
        }
    }
}
