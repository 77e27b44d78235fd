// Stand-in for PureMVC (outside library, no package served): base of commands and proxies, bound
// to the facade of its multiton key.
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Notifier : INotifier
    {
        protected string MultitonKey;

        public virtual void InitializeNotifier(string key)
        {
            MultitonKey = key;
        }

        /// <summary>
        /// The facade of this notifier's key (set by the facade before the notifier is used).
        /// </summary>
        protected IFacade Facade
        {
            get { return global::PureMVC.Patterns.Facade.Instance(MultitonKey); }
        }

        public virtual void SendNotification(string notificationName, object body = null, string type = null)
        {
            Facade.SendNotification(notificationName, body, type);
        }
    }
}
