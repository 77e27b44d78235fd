// Stand-in for PureMVC (outside library, no package served): the interfaces of its multiton core,
// written from what the game's framework (src/com/game/pureMVC) and its callers use.
using System;

namespace PureMVC.Interfaces
{
    /// <summary>
    /// A named message with an optional body.
    /// </summary>
    public interface INotification
    {
        string Name { get; }

        object Body { get; }
    }

    /// <summary>
    /// Something that sends notifications through the facade of its multiton key.
    /// </summary>
    public interface INotifier
    {
        /// <summary>
        /// Sets the multiton key; the facade calls it when it registers a proxy or creates a command.
        /// </summary>
        void InitializeNotifier(string key);

        void SendNotification(string notificationName, object body = null, string type = null);
    }

    public interface ICommand : INotifier
    {
        void Execute(INotification notification);
    }

    public interface IProxy : INotifier
    {
        string ProxyName { get; }
    }

    /// <summary>
    /// A callback for one notification name, owned by a context (the mediator) that removes it.
    /// </summary>
    public interface IObserver
    {
        object NotifyContext { get; }

        void NotifyObserver(INotification notification);
    }

    /// <summary>
    /// The one facade of a multiton key: proxies by name, commands and observers by notification name.
    /// </summary>
    public interface IFacade
    {
        void RegisterProxy(IProxy proxy);

        IProxy RetrieveProxy(string proxyName);

        bool HasProxy(string proxyName);

        void RegisterCommand(string notificationName, Type commandType);

        void RegisterObserver(string notificationName, IObserver observer);

        void RemoveObserver(string notificationName, object notifyContext);

        void SendNotification(string notificationName, object body = null, string type = null);
    }
}
