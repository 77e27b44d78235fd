using com.avalon.constant;
using com.avalon.proxy;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.dialog
{
    /// <summary>
    /// Asks the proxy to reconnect. The dialog is not removed here.
    /// </summary>
    public class DisconnectedDialogMediator : AvalonAppMediator
    {
        public Button yesButton;
        
        public override void OnRegister()
        {
            this.yesButton.onClick.AddListener(onYesButtonClick);
            
        }
        
        private void onYesButtonClick()
        {
            this.RetrieveProxy().ReconnectGameServer();
        }
    }
}
