/*
 * Shows a broadcast message inviting players to a room and lets the reader jump there.
 * Registration wires the go button and schedules close after 10 seconds. close fades the
 * CanvasGroup out over 2 seconds and then destroys the object. show stores the message that Go
 * reads the target roomId from.
 */
using System;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.avalon.utils;
using DG.Tweening;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{

    public class KaiHuangMessageItemExt : AvalonAppMediator
    {
        private MessageItem _messageItem;
        public Text message;
        public Button BtnGo;
        

        private int maxWidth = 580;

        public Text nickname;

        public override void OnRegister()
        {
            BtnGo.onClick.AddListener(Go);
            Invoke("close",10);
        }

        private void close()
        {
            // A CanvasGroup is required on the same GameObject, and destruction waits for the
            // fade's completion callback.
            gameObject.GetComponent<CanvasGroup>().DOFade(0, 2).OnComplete(() =>
            {
                Destroy(gameObject);
            }
                );
        }

        private void Go()
        {
            var roomId = _messageItem.getData<int>("roomId");
            var room = App.getRoom(getAppId());
            // Being in the target room already only shows a hint, and no changeRoom request is
            // sent.
            if (room.Id == roomId)
            {
                DialogManager.HintInfo("您已经在该房间");
                return;
            }
            RetrieveProxy().changeRoom(roomId);
            DialogManager.showFreezeDialog();
        }

        public void show(MessageItem messageItem)
        {
            switch (messageItem.Player.Type)
            {
                // Bot and System senders both show the judge label; Normal players keep whatever
                // nickname text was already there.
                case (int)PlayerType.Bot:
                    nickname.text = "法官";
                    break;
                case (int)PlayerType.System:
                 nickname.text = "法官" ;
                    break;
                case (int) PlayerType.Normal:
                    break;
            }
            message.text = messageItem.Msg;
            _messageItem = messageItem;
        }

    }
}
