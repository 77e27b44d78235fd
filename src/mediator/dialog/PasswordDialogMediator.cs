/*
 * Asks for a room's password before joining that room. RoomItem must be assigned before the
 * confirm button is clicked, because confirming sends joinRoom with that room's Id and the typed
 * text.
 */
using PureMVC.Interfaces;
using com.avalon.entity;
using com.avalon.constant;
using UnityEngine;
using com.game.pureMVC;
using com.avalon.mediator.component;
using com.avalon.utils;
using UnityEngine.UI;
using com.avalon.platform.utils;
using com.avalon.gameRoomScene;

namespace com.avalon.mediator.dialog
{
    public class PasswordDialogMediator : AvalonAppMediator
    {
        #region UI
        public Button yesButton;
        public Button noButton;
        public InputField IFPassword;
        #endregion

        private RoomItem _roomItem;

        public override void OnRegister()
        {
            yesButton.onClick.AddListener(onYesButtonClick);
            noButton.onClick.AddListener(onNoButtonClick);
        }

        public RoomItem RoomItem
        {
            get { return _roomItem; }
            set { _roomItem = value; }
        }

        private void onYesButtonClick()
        {
            // The join request is sent first; then this dialog is removed and a freeze dialog is
            // shown in its place.
            RetrieveProxy().joinRoom(RoomItem.Id, IFPassword.text);
            DialogManager.removeDialog(gameObject);
            DialogManager.showFreezeDialog();
        }

        private void onNoButtonClick()
        {
            DialogManager.removeDialog(gameObject);
        }
    }
}
