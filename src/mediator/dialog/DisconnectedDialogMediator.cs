/*
 * Offers a button that asks the proxy to reconnect to the game server. The click itself does not
 * close the dialog, so pressing again while reconnecting calls ReconnectGameServer again.
 */
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.gameRoomScene;
using com.avalon.proxy;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.dialog
{
    /// <summary>
    /// Asks the proxy to reconnect. The dialog goes once the login after it succeeds.
    /// </summary>
    public class DisconnectedDialogMediator : AvalonAppMediator
    {
        public Button yesButton;
        
        public override void OnRegister()
        {
            this.yesButton.onClick.AddListener(onYesButtonClick);
            
        }
        
        protected override void registerNotificationHandler(Dictionary<string, handler> handlers)
        {
            // Any LOGIN notification closes the dialog, whichever code started the login.
            handlers[AvalonConstants.LOGIN] = onLogin;
        }

        private void onLogin(INotification notification)
        {
            DialogManager.removeDialog(gameObject);
        }

        private void onYesButtonClick()
        {
            this.RetrieveProxy().ReconnectGameServer();
        }
    }
}
