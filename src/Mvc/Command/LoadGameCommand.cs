/*
 * Runs when Const.LoadGame is sent, as registered by AppFacade, and opens the UILoadGame page
 * through the UI page framework.
 */
using PureMVC;
using PureMVC.Interfaces;
using UI;
using UnityEngine;
using Client;
using Client.UIFramework.UI;

namespace Mvc.Command
{
    public class LoadGameCommand : SimpleCommand
    {
        public LoadGameCommand()
            : base()
        {
        }
        public override void Execute(INotification notification)
        {
            Page.ShowPage<UILoadGame>();
        }
    }

}
