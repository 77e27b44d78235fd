/*
 * Shows a yes/no vote dialog for the current room. Registration wires both buttons, schedules
 * close after the room's EventTime seconds and marks the account as acting. A button click sends
 * the vote through AvalonProxy and closes the dialog at once, while the timeout closes it without
 * sending any vote.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.avalon.mediator.component;
using com.avalon.mediator.constants;
using com.avalon.proxy;
using com.avalon.utils;
using com.game.pureMVC;
using DG.Tweening;
using PureMVC.Interfaces;
using Role = com.avalon.constant.Role;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.dialog.com.avalon.mediator.dialog
{
    public class VoteDialogMediator : AvalonAppMediator
    {
       
        public Button yesButton;
        public Button noButton;

        public override void OnRegister()
        {
            yesButton.onClick.AddListener(onYesButtonClick);
            noButton.onClick.AddListener(onNoButtonClick);

            var room = App.getRoom(getAppId());
            // EventTime is used as seconds for Invoke. close is found by its name, so renaming the
            // method would silently stop the timeout.
            Invoke("close",room.EventTime);
            App.getAccount(getAppId()).IsAction = true;
        }

        private void close()
        {
        
            DialogManager.removeDialog(gameObject);
        }

        private void onYesButtonClick()
        {
            (FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy).vote(true);
            close();
        }


        private void onNoButtonClick()
        {
            (FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy).vote(false);
            close();
        }

      
    }
}
