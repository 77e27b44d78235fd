/*
 * Asks whether to approve an expedition. Registration wires the buttons, schedules close after the
 * room's EventTime seconds and marks the account as having an action. Yes sends approval and
 * closes. No is refused for the Merlin, Percival and Loyal roles, which get a hint instead, while
 * other roles send a rejection and close.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.avalon.proxy;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.dialog
{
    public class ExpeditionDialogMediator : AvalonAppMediator
    {
        public Button yesButton;
        public Button noButton;
        
        public override void OnRegister()
        {
            
            this.yesButton.onClick.AddListener(onYesButtonClick);
            this.noButton.onClick.AddListener(onNoButtonClick);
            var room = App.getRoom(getAppId());
            // Removes the dialog by name after the room's event time even if no button was
            // pressed; renaming close would stop this.
            base.Invoke("close",room.EventTime);
            var account = App.getAccount(getAppId());
            account.IsAction = true;
        }
        private void close()
        {
            DialogManager.removeDialog(gameObject);
        }
        private void onYesButtonClick()
        {
            (FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy).expedition(true);
            close();
        }
        private void onNoButtonClick()
        {
            var account = App.getAccount(getAppId());
            var role = account.Role;
            switch (role)
            {
                case Role.MERLIN:
                case Role.PERCIVAL:
                case Role.LOYAL:
                    var mediator = DialogManager.popupDialog("Prefabs/dialog/hintInfoDialog").GetComponent<HintInfoDialogMediator>();
                    mediator.message.text = "蓝方玩家必须同意出征";
                    // Returns without sending or closing, so the dialog stays open for the player
                    // to approve.
                    return;
            }
            (FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy).expedition(false);
            close();
        }
    }
}
