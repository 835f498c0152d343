/*
 * Base mediator for pages. Subclasses override getListNotificationInterests and Handle instead of
 * the PureMVC methods. When the view component is a Page, it is shown, closed and queried through
 * the static Page API, keyed by its runtime type name.
 */
using System.Collections.Generic;
using Client.UIFramework.UI;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Client.UIFramework;

namespace Mvc.View
{
    public class ClientMediator : Mediator
    {
        public ClientMediator(string mediatorName, object view) : base(mediatorName, view)
        {
        }

        public virtual IList<string> getListNotificationInterests()
        {
            return new List<string>();
        }

        public override IList<string> ListNotificationInterests()
        {
            return getListNotificationInterests();
        }

        public virtual void ShowPage(object data)
        {
            if (ViewComponent != null)
            {
                if (ViewComponent is Page)
                {
                    // The key is the component's full type name, so ClosePage on the same mediator
                    // finds the page opened here.
                    Page.ShowPage(ViewComponent.GetType().ToString(), ViewComponent as Page, data);
                }
            }
        }

        public virtual void ClosePage()
        {
            if (ViewComponent != null)
            {
                if (ViewComponent is Page)
                {
                    Page.ClosePage(ViewComponent.GetType().ToString());
                }
            }
        }

        /// <summary>
        /// The as cast hands null to Handle when the notification implements INotification but is
        /// not a Notification.
        /// </summary>
        public override void HandleNotification(INotification notification)
        {
            Handle(notification as Notification);
        }

        public virtual void Handle(Notification notification)
        {
        }

        /// <summary>
        /// Returns false when there is no view component or when it is not a Page.
        /// </summary>
        public virtual bool isActive()
        {
            if (ViewComponent != null)
            {
                if (ViewComponent is Page)
                {
                    return (ViewComponent as Page).isActive();
                }
            }

            return false;
        }
    }
}
