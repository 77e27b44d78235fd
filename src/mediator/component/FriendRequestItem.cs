/*
 * Renders one incoming friend request and lets the user answer it. show fills the head, nickname
 * and score, and both buttons go through handle, which passes the request Id and a code to
 * acceptFriendshipRequest. Item must be set before show.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.mediator.dialog;
using com.avalon.proxy;
using com.avalon.utils;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class FriendRequestItem : AvalonAppMediator
    {
        public SmallAvatarMediator Head;
        public Text Nickname;
        public Text Level;
        public Button ButtonRefuse;
        public Button ButtonAccept;
        public FriendshipRequestVO Item { get; set; }
        public override void OnRegister()
        {

        }

        public void show()
        {
            Head.loadHeadImageWithCache(true, Item.Player);
            Nickname.text = Item.Player.Nickname;
            Level.text = "积分:" + Item.Player.score;
            // Accept sends code 2 and refuse below sends 0; no other code is used here.
            ButtonAccept.onClick.AddListener(() =>
            {
               handle(2);
            }
                );

            ButtonRefuse.onClick.AddListener(() =>
            {
                handle(0);
            }
                );
        }

        private void handle(int value)
        {
            (FacadeInstance.RetrieveProxy(typeof (AvalonProxy).ToString()) as AvalonProxy).acceptFriendshipRequest(Item.Id, value);
        }
    }
}
