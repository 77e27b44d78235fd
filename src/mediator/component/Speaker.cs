/*
 * Animates a speaking indicator for one player from voice volume notifications. One is switched on
 * at registration. On each ON_PCM_DATA_RECEIVE notification, while Player is in an accepted state,
 * the event's player id is compared with Player.Id and the volume chooses between the Two and
 * Three images.
 */
using System;
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.utils;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class Speaker : AvalonAppMediator
    {
        public Image One;
        public Image Two;
        public Image Three;

        public Player Player { set; get; }

        public override void OnRegister()
        {
            One.gameObject.SetActive(true);
        }


        protected override void registerNotificationHandler(Dictionary<string, handler> handlers)
        {
            handlers[AvalonConstants.ON_PCM_DATA_RECEIVE] = onUpdateStatus;
        }

        private void onUpdateStatus(INotification notification)
        {
            // Without an assigned Player the notification is ignored.
            if (Player == null)
            {
                return;
            }

            var state = Player.GetState().Id();
            // Only state ids 1, 4 and 9 process the event; any other state leaves the images as
            // they are.
            switch (state)
            {
                case 1:
                case 4:
                case 9:
                    var gameEvent = notification.Body as GameEvent;
                    var playerId = gameEvent.getData<int>("player");
                    var volume = gameEvent.getData<float>("volume");

                    if (playerId == Player.Id)
                    {
                        // Volume is rounded to two decimals before the range checks. For 45.3, Two
                        // turns on and Three off; for 72, Three turns on and Two off. Values of 20
                        // or below, or exactly 60, change nothing, so the last level stays shown.
                        var rounded = (float) Math.Round(volume, 2);
                        if (rounded < 60 && rounded > 20)
                        {
                            Two.gameObject.SetActive(true);
                            Three.gameObject.SetActive(false);
                        }

                        if (rounded > 60)
                        {
                            Two.gameObject.SetActive(false);
                            Three.gameObject.SetActive(true);
                        }
                    }

                    break;
                default:
                    break;
            }
        }
    }
}
