/*
 * Shows a short text hint in the message field and removes it through the room's DialogManager
 * three seconds after registration.
 */
using UnityEngine.UI;
using UnityEngine;

namespace com.avalon.mediator.dialog
{
    public class HintInfoDialogMediator : AvalonAppMediator
    {
        #region UI
        public Text message;
        #endregion

        public override void OnRegister()
        {
            Invoke("close", 3);
        }

        private void close()
        {
            gameRoomScene.DialogManager.removeDialog(gameObject);
        }

    }
}
