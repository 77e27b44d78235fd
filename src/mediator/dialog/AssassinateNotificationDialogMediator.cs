/*
 * Shows a notice that removes itself two seconds after registration.
 */
using com.avalon.constant;
using com.avalon.proxy;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

namespace com.avalon.mediator.dialog
{
    public class AssassinateNotificationDialogMediator : AvalonAppMediator
    {
        public override void OnRegister()
        {
            // Invoke looks the method up by name, so renaming close would stop the removal without
            // a compile error.
            base.Invoke("close",2);
        }
        private void close()
        {
            gameRoomScene.DialogManager.removeDialog(gameObject);
        }
    }
}
