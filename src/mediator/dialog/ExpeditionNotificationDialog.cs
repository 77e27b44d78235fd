/*
 * Shows a notice that removes itself two seconds after registration, through Invoke calling close
 * by name.
 */
using com.avalon.gameRoomScene;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

namespace com.avalon.mediator.dialog
{
   public class ExpeditionNotificationDialog:AvalonAppMediator
   {
        public override void OnRegister()
        {
            base.Invoke("close", 2);
        }
        private void close()
        {
            DialogManager.removeDialog(gameObject);
        }
    }
}
