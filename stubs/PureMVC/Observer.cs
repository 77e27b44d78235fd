// Stand-in for PureMVC (outside library, no package served): a callback for one notification name
// with the context that owns it.
using System;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Observer : IObserver
    {
        private readonly Action<INotification> notifyMethod;

        public Observer(Action<INotification> notifyMethod, object notifyContext)
        {
            this.notifyMethod = notifyMethod;
            NotifyContext = notifyContext;
        }

        public object NotifyContext { get; private set; }

        public void NotifyObserver(INotification notification)
        {
            notifyMethod(notification);
        }
    }
}
