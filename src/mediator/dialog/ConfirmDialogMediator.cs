/*
 * A yes/no dialog that reports the answer through a callback. The caller sets Msg and Callack,
 * then calls show to print the message. Either button passes true or false to the callback and
 * then removes the dialog.
 */
using com.avalon.constant;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.dialog
{
    public class ConfirmDialogMediator : AvalonAppMediator
    {
        public Button yesButton;
        public Button noButton;
        public Text message;

        public delegate void ConfirmCallack(bool value);

        /// <summary>
        /// Must be assigned before either button is clicked, since both buttons call it directly.
        /// </summary>
        private ConfirmCallack _callack;
        private string msg;
        public override void OnRegister()
        {
            this.yesButton.onClick.AddListener(onYesButtonClick);
            this.noButton.onClick.AddListener(onNoButtonClick);
        }

        public string Msg
        {
            get { return msg; }
            set { msg = value; }
        }

        public ConfirmCallack Callack
        {
            get { return _callack; }
            set { _callack = value; }
        }

        public void show()
        {
            this.message.text = msg;
        }

        private void onYesButtonClick()
        {
            // Called before removal, so the callback runs while the dialog still exists.
            _callack(true);
            gameRoomScene.DialogManager.removeDialog(gameObject);
        }

        private void onNoButtonClick()
        {
            _callack(false);
            gameRoomScene.DialogManager.removeDialog(gameObject);
        }
    }
}
