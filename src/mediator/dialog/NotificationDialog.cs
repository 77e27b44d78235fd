/*
 * Shows a notification dialog that removes itself through the room's DialogManager two seconds
 * after registration.
 */
using PureMVC.Interfaces;
using UnityEngine;

namespace com.avalon.mediator.dialog
{
    public class NotificationDialog : AvalonAppMediator
    {
        public override void OnRegister()
        {
            Invoke("close", 2);
        }

        private void close()
        {
            gameRoomScene.DialogManager.removeDialog(gameObject);
        }
    }
}
