/*
 * Wraps the PureMVC facade as a lazily created singleton, with shorthand methods for registering
 * commands and sending notifications. Building it registers LoadGameCommand under Const.LoadGame.
 * Destroy empties the controller, model and view, then drops the instance, so the next getInstance
 * call builds a fresh facade and registers the command again.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Mvc.Command;
using Client;

public class AppFacade : Facade
{
    public AppFacade() 
        : base()
    {
        InitializeFacade();
    }

    //sington
    public static AppFacade getInstance()
    {
        // Created on first call; m_instance is the static slot inherited from the base Facade.
        if (m_instance == null) m_instance = new AppFacade();
        return m_instance as AppFacade;
    }

    /// <summary>
    /// 注册
    /// </summary>
    public void Register(string notificationName, System.Type commandType)
    {
        RegisterCommand(notificationName, commandType);
    }

    /// <summary>
    /// 无参广播
    /// </summary>
    /// <param name="notificationName"></param>
    public void Notice(string notificationName)
    {
        NotifyObservers(new Notification(notificationName));
    }
    /// <summary>
    /// 有参广播
    /// </summary>
    /// <param name="notificationName"></param>
    /// <param name="body"></param>
    public void Notice(string notificationName, object body)
    {
        NotifyObservers(new Notification(notificationName, body));
    }
    public void Notice(string notificationName, object body,string type)
    {
        NotifyObservers(new Notification(notificationName, body, type));
    }

    //重写
    override protected void InitializeController()
    {
        base.InitializeController();

        // GameManager.Start sends this name to open the loading page through LoadGameCommand.
        Register(Const.LoadGame,typeof(LoadGameCommand));
    }
    public void Clear()
    {
        m_controller.RemoveAllCommand();
        m_model.RemoveAllProxy();
        m_view.RemoveAllMediator();
    }
    public static  void Destroy()
    {
        if (null != m_instance)
        {
            AppFacade facade = m_instance as AppFacade;
            facade.Clear();
        }
        // Nulled even when no facade existed, so a later getInstance always builds a new one.
        m_instance = null;
    }
}
