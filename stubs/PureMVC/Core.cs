// Replacement for PureMVC's core actors (outside library): Controller (commands by notice), Model (proxies), View (observers and mediators).
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace PureMVC.Core
{
    public class Controller : IController
    {
        protected readonly IView m_view;
        protected readonly Dictionary<string, Type> m_commandMap = new Dictionary<string, Type>();

        /// <summary>
        /// Here the view is passed in, while PureMVC's Controller is a singleton that fetches
        /// View.Instance itself.
        /// </summary>
        public Controller(IView view) { m_view = view; }

        // Invoked by name through an Observer: a fresh command per notice.
        public virtual void ExecuteCommand(INotification note)
        {
            Type commandType;
            if (!m_commandMap.TryGetValue(note.Name, out commandType)) return;
            var command = (ICommand)Activator.CreateInstance(commandType);
            command.Execute(note);
        }

        public virtual void RegisterCommand(string notificationName, Type commandType)
        {
            if (!m_commandMap.ContainsKey(notificationName))
                m_view.RegisterObserver(notificationName, new Observer("ExecuteCommand", this));
            m_commandMap[notificationName] = commandType;
        }

        public virtual bool HasCommand(string notificationName) { return m_commandMap.ContainsKey(notificationName); }

        public virtual void RemoveCommand(string notificationName)
        {
            if (!m_commandMap.Remove(notificationName)) return;
            m_view.RemoveObserver(notificationName, this);
        }

        public virtual void RemoveAllCommand()
        {
            foreach (var name in new List<string>(m_commandMap.Keys)) RemoveCommand(name);
        }
    }

    public class Model : IModel
    {
        protected readonly Dictionary<string, IProxy> m_proxyMap = new Dictionary<string, IProxy>();

        public virtual void RegisterProxy(IProxy proxy)
        {
            m_proxyMap[proxy.ProxyName] = proxy;
            proxy.OnRegister();
        }

        public virtual IProxy RetrieveProxy(string proxyName)
        {
            IProxy proxy;
            return m_proxyMap.TryGetValue(proxyName, out proxy) ? proxy : null;
        }

        public virtual bool HasProxy(string proxyName) { return m_proxyMap.ContainsKey(proxyName); }

        public virtual IProxy RemoveProxy(string proxyName)
        {
            IProxy proxy;
            if (!m_proxyMap.TryGetValue(proxyName, out proxy)) return null;
            m_proxyMap.Remove(proxyName);
            proxy.OnRemove();
            return proxy;
        }

        public virtual void RemoveAllProxy()
        {
            foreach (var name in new List<string>(m_proxyMap.Keys)) RemoveProxy(name);
        }
    }

    public class View : IView
    {
        protected readonly Dictionary<string, IMediator> m_mediatorMap = new Dictionary<string, IMediator>();
        protected readonly Dictionary<string, List<IObserver>> m_observerMap = new Dictionary<string, List<IObserver>>();

        public virtual void RegisterObserver(string notificationName, IObserver observer)
        {
            List<IObserver> list;
            if (!m_observerMap.TryGetValue(notificationName, out list))
                m_observerMap[notificationName] = list = new List<IObserver>();
            list.Add(observer);
        }

        public virtual void RemoveObserver(string notificationName, object notifyContext)
        {
            List<IObserver> list;
            if (!m_observerMap.TryGetValue(notificationName, out list)) return;
            int i = list.FindIndex(o => o.CompareNotifyContext(notifyContext));
            if (i >= 0) list.RemoveAt(i);
            if (list.Count == 0) m_observerMap.Remove(notificationName);
        }

        // Observers are notified from a copy, so one that registers or removes observers does not
        // disturb this round.
        public virtual void NotifyObservers(INotification notification)
        {
            List<IObserver> list;
            if (!m_observerMap.TryGetValue(notification.Name, out list)) return;
            foreach (var observer in list.ToArray()) observer.NotifyObserver(notification);
        }

        public virtual void RegisterMediator(IMediator mediator)
        {
            if (m_mediatorMap.ContainsKey(mediator.MediatorName)) return;
            m_mediatorMap[mediator.MediatorName] = mediator;
            var interests = mediator.ListNotificationInterests();
            if (interests != null && interests.Count > 0)
            {
                var observer = new Observer("HandleNotification", mediator);
                foreach (var name in interests) RegisterObserver(name, observer);
            }
            mediator.OnRegister();
        }

        public virtual IMediator RetrieveMediator(string mediatorName)
        {
            IMediator mediator;
            return m_mediatorMap.TryGetValue(mediatorName, out mediator) ? mediator : null;
        }

        public virtual bool HasMediator(string mediatorName) { return m_mediatorMap.ContainsKey(mediatorName); }

        public virtual IMediator RemoveMediator(string mediatorName)
        {
            IMediator mediator;
            if (!m_mediatorMap.TryGetValue(mediatorName, out mediator)) return null;
            var interests = mediator.ListNotificationInterests();
            if (interests != null)
                foreach (var name in interests) RemoveObserver(name, mediator);
            m_mediatorMap.Remove(mediatorName);
            mediator.OnRemove();
            return mediator;
        }

        public virtual void RemoveAllMediator()
        {
            foreach (var name in new List<string>(m_mediatorMap.Keys)) RemoveMediator(name);
        }
    }
}
