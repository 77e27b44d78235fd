// Stand-in for PureMVC (outside library, no package served): the multiton facade. Facade.Instance(key)
// gives the one facade of a key; it holds that key's proxies, commands and observers.
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Facade : IFacade
    {
        private static readonly Dictionary<string, Facade> instances = new Dictionary<string, Facade>();

        private readonly string multitonKey;
        private readonly Dictionary<string, IProxy> proxyMap = new Dictionary<string, IProxy>();
        private readonly Dictionary<string, Type> commandMap = new Dictionary<string, Type>();
        private readonly Dictionary<string, List<IObserver>> observerMap = new Dictionary<string, List<IObserver>>();

        protected Facade(string key)
        {
            multitonKey = key;
        }

        public static IFacade Instance(string key)
        {
            lock (instances)
            {
                Facade facade;
                if (!instances.TryGetValue(key, out facade))
                {
                    facade = new Facade(key);
                    instances[key] = facade;
                }
                return facade;
            }
        }

        /// <summary>
        /// Forgets the facade of a key with everything registered in it; the next Instance(key) makes
        /// a new, empty one.
        /// </summary>
        public static void RemoveCore(string key)
        {
            lock (instances)
            {
                instances.Remove(key);
            }
        }

        public void RegisterProxy(IProxy proxy)
        {
            proxy.InitializeNotifier(multitonKey);
            proxyMap[proxy.ProxyName] = proxy;
        }

        public IProxy RetrieveProxy(string proxyName)
        {
            IProxy proxy;
            proxyMap.TryGetValue(proxyName, out proxy);
            return proxy;
        }

        public bool HasProxy(string proxyName)
        {
            return proxyMap.ContainsKey(proxyName);
        }

        /// <summary>
        /// A registered command is an observer of its notification; registering the name again only
        /// replaces the command type.
        /// </summary>
        public void RegisterCommand(string notificationName, Type commandType)
        {
            if (!commandMap.ContainsKey(notificationName))
            {
                RegisterObserver(notificationName, new Observer(ExecuteCommand, this));
            }
            commandMap[notificationName] = commandType;
        }

        private void ExecuteCommand(INotification notification)
        {
            ICommand command = (ICommand)Activator.CreateInstance(commandMap[notification.Name]);
            command.InitializeNotifier(multitonKey);
            command.Execute(notification);
        }

        public void RegisterObserver(string notificationName, IObserver observer)
        {
            List<IObserver> observers;
            if (!observerMap.TryGetValue(notificationName, out observers))
            {
                observers = new List<IObserver>();
                observerMap[notificationName] = observers;
            }
            observers.Add(observer);
        }

        public void RemoveObserver(string notificationName, object notifyContext)
        {
            List<IObserver> observers;
            if (observerMap.TryGetValue(notificationName, out observers))
            {
                observers.RemoveAll(o => o.NotifyContext == notifyContext);
            }
        }

        /// <summary>
        /// Notifies the observers of the name in the order they registered. The list is copied
        /// first, so observers added or removed meanwhile take effect from the next notification.
        /// </summary>
        public void SendNotification(string notificationName, object body = null, string type = null)
        {
            List<IObserver> observers;
            if (!observerMap.TryGetValue(notificationName, out observers))
            {
                return;
            }
            INotification notification = new Notification(notificationName, body);
            foreach (IObserver observer in observers.ToArray())
            {
                observer.NotifyObserver(notification);
            }
        }
    }
}
