/*
 * Shows a short text message that hides itself three seconds after the latest SetMessage call. It
 * does this by activating its GameObject and scheduling hideMessage with Unity's Invoke.
 */
using System.Collections.Generic;
using com.game.pureMVC;
using com.avalon.entity;
using com.avalon.constant;
using PureMVC.Interfaces;
using  com.avalon.utils;
using com.avalon.mediator.dialog;
using com.avalon.gameRoomScene;
using com.avalon.proxy;
using UnityEngine.UI;
using UnityEngine;

namespace com.avalon.mediator.component
{
    public class PopupMessage : AvalonAppMediator
    {
        public Text text;
        public Image image;

        public override void OnRegister()
        {
        }

        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {

        }

        public void SetMessage(string Message)
        {
            gameObject.SetActive(true);
            text.text = Message;
            // A new message cancels the earlier one's pending hide, so each shows its full three seconds.
            CancelInvoke("hideMessage");
            Invoke("hideMessage", 3);
        }

        void hideMessage()
        {
            // hideMessage is named by a string in both Invoke and CancelInvoke, so renaming it
            // means changing both strings.
            gameObject.SetActive(false);
        }
    }
}
