using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

namespace com.game.pureMVC
{
    /// <summary>
    /// A view's mediator. When Unity wakes it, it registers with the facade of getAppId(): first the
    /// proxies of RegisterProxy (a name already registered keeps its proxy), then the commands of
    /// RegisterCommand, then the handlers of registerNotificationHandler; OnRegister runs last.
    /// When it is destroyed its handlers are removed; proxies and commands stay.
    /// </summary>
    public class BaseMediator : MonoBehaviour
    {
        public delegate void handler(INotification notification);

        private Dictionary<string, handler> m_Handlers = new Dictionary<string, handler>();

        protected IFacade FacadeInstance
        {
            get { return Facade.Instance(getAppId()); }
        }

        public virtual string getAppId()
        {
            return null;
        }

        public virtual void OnRegister()
        {
        }

        protected virtual void registerNotificationHandler(Dictionary<string, handler> handlers)
        {
        }

        protected virtual void RegisterCommand(Dictionary<string, Type> commands)
        {
        }

        protected virtual void RegisterProxy(List<Proxy> proxies)
        {
        }

        public void SendNotification(string notificationName, object body = null, string type = null)
        {
            FacadeInstance.SendNotification(notificationName, body, type);
        }

        private void Awake()
        {
            IFacade facade = FacadeInstance;

            List<Proxy> proxies = new List<Proxy>();
            RegisterProxy(proxies);
            foreach (Proxy proxy in proxies)
            {
                if (!facade.HasProxy(proxy.ProxyName))
                {
                    facade.RegisterProxy(proxy);
                }
            }

            Dictionary<string, Type> commands = new Dictionary<string, Type>();
            RegisterCommand(commands);
            foreach (KeyValuePair<string, Type> command in commands)
            {
                facade.RegisterCommand(command.Key, command.Value);
            }

            registerNotificationHandler(m_Handlers);
            foreach (KeyValuePair<string, handler> item in m_Handlers)
            {
                facade.RegisterObserver(item.Key, new Observer(new Action<INotification>(item.Value), this));
            }

            OnRegister();
        }

        private void OnDestroy()
        {
            IFacade facade = FacadeInstance;
            foreach (string notificationName in m_Handlers.Keys)
            {
                facade.RemoveObserver(notificationName, this);
            }
        }
    }
}
