// Stand-in for PureMVC (outside library, no package served): a proxy, registered with the facade
// under its name.
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Proxy : Notifier, IProxy
    {
        public Proxy(string proxyName)
        {
            ProxyName = proxyName;
        }

        public string ProxyName { get; private set; }
    }
}
