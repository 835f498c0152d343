// Replacement for PureMVC's patterns (outside library): Facade, Notifier, Notification, Observer, commands, Mediator, Proxy.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using PureMVC.Core;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Notification : INotification
    {
        public Notification(string name) : this(name, null, null) { }
        public Notification(string name, object body) : this(name, body, null) { }
        public Notification(string name, object body, string type)
        {
            Name = name;
            Body = body;
            Type = type;
        }

        public string Name { get; private set; }
        public object Body { get; set; }
        public string Type { get; set; }
    }

    // Sends through the facade that AppFacade.getInstance stored; with no facade there is nobody to
    // hear, so nothing happens.
    public class Notifier : INotifier
    {
        public void SendNotification(string notificationName) { SendNotification(notificationName, null, null); }
        public void SendNotification(string notificationName, object body) { SendNotification(notificationName, body, null); }
        public virtual void SendNotification(string notificationName, object body, string type)
        {
            var facade = Facade.Instance;
            if (facade != null) facade.SendNotification(notificationName, body, type);
        }
    }

    // NotifyMethod is the name of a method of NotifyContext taking an INotification; it is looked up
    // by reflection on every notice.
    public class Observer : IObserver
    {
        public Observer(string notifyMethod, object notifyContext)
        {
            NotifyMethod = notifyMethod;
            NotifyContext = notifyContext;
        }

        public string NotifyMethod { get; set; }
        public object NotifyContext { get; set; }

        public virtual void NotifyObserver(INotification notification)
        {
            object context = NotifyContext;
            string name = NotifyMethod;
            if (context == null || name == null) return;
            var method = context.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                null, new[] { typeof(INotification) }, null);
            if (method == null) throw new MissingMethodException(context.GetType().FullName, name);
            try
            {
                method.Invoke(context, new object[] { notification });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        public virtual bool CompareNotifyContext(object obj) { return Equals(NotifyContext, obj); }
    }

    public class SimpleCommand : Notifier, ICommand
    {
        public virtual void Execute(INotification notification) { }
    }

    // Runs a fresh instance of each sub-command, in the order added, with the same notice.
    public class MacroCommand : Notifier, ICommand
    {
        private readonly List<Type> m_subCommands = new List<Type>();

        public MacroCommand() { InitializeMacroCommand(); }

        protected virtual void InitializeMacroCommand() { }

        protected void AddSubCommand(Type commandType) { m_subCommands.Add(commandType); }

        public virtual void Execute(INotification notification)
        {
            // PureMVC's MacroCommand removes each sub-command from its list as it runs it, so a
            // second Execute does nothing. This stub walks a copy and keeps the list, so every
            // Execute runs all the sub-commands again. A type that is not an ICommand throws
            // InvalidCastException here, where PureMVC skips it.
            foreach (var type in m_subCommands.ToArray())
                ((ICommand)Activator.CreateInstance(type)).Execute(notification);
        }
    }

    public class Mediator : Notifier, IMediator
    {
        public const string NAME = "Mediator";
        protected string m_mediatorName;
        protected object m_viewComponent;

        public Mediator() : this(NAME, null) { }
        public Mediator(string mediatorName) : this(mediatorName, null) { }
        public Mediator(string mediatorName, object viewComponent)
        {
            m_mediatorName = mediatorName ?? NAME;
            m_viewComponent = viewComponent;
        }

        public virtual string MediatorName { get { return m_mediatorName; } }
        public object ViewComponent { get { return m_viewComponent; } set { m_viewComponent = value; } }

        public virtual IList<string> ListNotificationInterests() { return new List<string>(); }
        public virtual void HandleNotification(INotification notification) { }
        public virtual void OnRegister() { }
        public virtual void OnRemove() { }
    }

    public class Proxy : Notifier, IProxy
    {
        public static string NAME = "Proxy";
        protected string m_proxyName;
        protected object m_data;

        public Proxy() : this(NAME, null) { }
        public Proxy(string proxyName) : this(proxyName, null) { }
        public Proxy(string proxyName, object data)
        {
            m_proxyName = proxyName ?? NAME;
            m_data = data;
        }

        public virtual string ProxyName { get { return m_proxyName; } }
        public object Data { get { return m_data; } set { m_data = value; } }

        public virtual void OnRegister() { }
        public virtual void OnRemove() { }
    }

    // The constructor does not initialize: a subclass calls InitializeFacade itself (AppFacade does).
    // Instance is the one m_instance that the subclass fills; each facade has its own core actors.
    public class Facade : Notifier, IFacade
    {
        protected static IFacade m_instance;
        protected IController m_controller;
        protected IModel m_model;
        protected IView m_view;

        protected Facade() { }

        /// <summary>
        /// PureMVC's Instance creates a plain Facade the first time it is read. Here it stays null
        /// until a subclass assigns m_instance.
        /// </summary>
        public static IFacade Instance { get { return m_instance; } }

        protected virtual void InitializeFacade()
        {
            InitializeModel();
            InitializeController();
            InitializeView();
        }

        protected virtual void InitializeModel() { if (m_model == null) m_model = new Model(); }
        protected virtual void InitializeView() { if (m_view == null) m_view = new View(); }
        protected virtual void InitializeController()
        {
            if (m_controller != null) return;
            // PureMVC's Controller finds the View singleton on its own. This stub gives the
            // controller this facade's own view instead, so the view is created here first, and
            // the later InitializeView call in InitializeFacade finds it already set.
            InitializeView();
            m_controller = new Controller(m_view);
        }

        public void RegisterProxy(IProxy proxy) { m_model.RegisterProxy(proxy); }
        public IProxy RetrieveProxy(string proxyName) { return m_model.RetrieveProxy(proxyName); }
        public IProxy RemoveProxy(string proxyName) { return m_model.RemoveProxy(proxyName); }
        public bool HasProxy(string proxyName) { return m_model.HasProxy(proxyName); }

        public void RegisterCommand(string notificationName, Type commandType) { m_controller.RegisterCommand(notificationName, commandType); }
        public void RemoveCommand(string notificationName) { m_controller.RemoveCommand(notificationName); }
        public bool HasCommand(string notificationName) { return m_controller.HasCommand(notificationName); }

        public void RegisterMediator(IMediator mediator) { m_view.RegisterMediator(mediator); }
        public IMediator RetrieveMediator(string mediatorName) { return m_view.RetrieveMediator(mediatorName); }
        public IMediator RemoveMediator(string mediatorName) { return m_view.RemoveMediator(mediatorName); }
        public bool HasMediator(string mediatorName) { return m_view.HasMediator(mediatorName); }

        public void NotifyObservers(INotification notification) { m_view.NotifyObservers(notification); }

        public override void SendNotification(string notificationName, object body, string type)
        {
            NotifyObservers(new Notification(notificationName, body, type));
        }
    }
}

namespace PureMVC
{
    // LuaCommand and LoadGameCommand name SimpleCommand with only `using PureMVC;` in scope, while the
    // bindings name PureMVC.Patterns.SimpleCommand: this is the same command under the outer namespace.
    public class SimpleCommand : Patterns.SimpleCommand { }
}
