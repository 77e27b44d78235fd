/*
 * Drives the daily sign-in dialog. On register it wires the sign button to the proxy and asks the
 * proxy for sign-in data, and two notification handlers then mark days as signed by activating
 * images. ON_LOAD_SIGN_IN sets all seven day markers at once, and ON_SIGN turns on the marker for
 * the day just signed.
 */
using System;
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.avalon.mediator.component;
using com.game.pureMVC;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.dialog
{
    public class SignInDialogMediator : AvalonAppMediator
    {
        public Button BtnSign;
        /// <summary>
        /// One marker per day, with index 0 for the first day. Both handlers assume at least seven
        /// entries.
        /// </summary>
        public List<Image> Images;

        public override void OnRegister()
        {
            BtnSign.onClick.AddListener(() =>
            {
                RetrieveProxy().sign();
            });

            RetrieveProxy().LoadSignInData();
        }

        protected override void registerNotificationHandler(Dictionary<String, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.ON_LOAD_SIGN_IN] = OnLoadSignInData;
            handlers[AvalonConstants.ON_SIGN] = OnSign;
        }

        private void OnSign(PureMVC.Interfaces.INotification notification)
        {
            GameEvent ge = notification.Body as GameEvent;
            int day = ge.getData<int>("day");
            int type = ge.getData<int>("type");
            int prize = ge.getData<int>("prize");

            // Day is 1-based, so day 3 activates Images[2]. A day of 0, or one above the list
            // size, throws.
            Images[day - 1].gameObject.SetActive(true);
        }

        private void OnLoadSignInData(PureMVC.Interfaces.INotification notification)
        {
            SignInData data = notification.Body as SignInData;

            Images[0].gameObject.SetActive(data.firstDay);
            Images[1].gameObject.SetActive(data.secondDay);
            Images[2].gameObject.SetActive(data.thirdDay);
            Images[3].gameObject.SetActive(data.fourthDay);
            Images[4].gameObject.SetActive(data.fifthDay);
            Images[5].gameObject.SetActive(data.sixthDay);
            Images[6].gameObject.SetActive(data.seventhDay);
        }
    }
}
