/*
 * Shows a game-start banner that removes itself through the room's DialogManager two seconds after
 * registration.
 */
using PureMVC.Interfaces;
using UnityEngine;

namespace com.avalon.mediator.dialog
{
    public class GameStartDialog : AvalonAppMediator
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
