/*
 * Shows a player's profile from the lobby with a friend-request button and no room or role
 * controls. The caller sets Player and calls show, which fills id, name and avatar and requests
 * user info. The PLAYER_INFO handler copies the reply into Player and fills in the stats. For
 * anyone other than the viewer it also requests social data, and ON_LOAD_LIVING_SOCIAL then shows
 * or hides the friend button.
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
    public class ViewPlayerInfoInLobbyDialogMediator : AvalonAppMediator
    {
        public Button BtnBg;
        public Text TxtUid;
        public Text TxtUsername;
        public Text TxtPlayScore;
        public Text TxtGameCount;
        public Text TxtVGameCount;
        public Text TxtDiamond;
        public Text TxtScore;
        public Button BtnFriend;
        
        public SmallAvatarMediator SmallAvatarMediator;
        public Button BtnClose;

        public Player Player { get; set; }


        public override void OnRegister()
        {
            BtnBg.onClick.AddListener(() =>
            {
                close();
            });

            BtnClose.onClick.AddListener(() =>
            {
                close();
            });

            BtnFriend.onClick.AddListener(OnClickBtnFriend);
        }

        public void show()
        {
            TxtUid.text = Player.Id.ToString();
            TxtUsername.text = Player.Nickname;

            SmallAvatarMediator.loadHeadImageWithCache(false, Player);

            // The stats stay empty until the PLAYER_INFO reply arrives.
            RetrieveProxy().loadUserInfo(Player.Id);
        }

        protected override void registerNotificationHandler(Dictionary<String, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.PLAYER_INFO] = OnGetPlayerInfo;
            handlers[AvalonConstants.ON_LOAD_LIVING_SOCIAL] = OnGetLivingSocial;
        }

        private void OnGetLivingSocial(PureMVC.Interfaces.INotification notification)
        {
            GameEvent ge = notification.Body as GameEvent;
            bool areCP = ge.getData<bool>("areCP");
            bool areFriend = ge.getData<bool>("areFriend");

            // Shows the friend button for non-friends and hides it for friends. For the viewer's
            // own profile, OnGetPlayerInfo hides the button and sends no social request.
            if (areFriend)
            {
                BtnFriend.gameObject.SetActive(false);
            }else
            {
                BtnFriend.gameObject.SetActive(true);
            }
        }

        private void OnGetPlayerInfo(PureMVC.Interfaces.INotification notification)
        {
            Player player = notification.Body as Player;
            Player.copyFrom(player);

            Account acc = App.getAccount(getAppId());
            // Both branches fill the same stats and differ only in the diamond text and friend
            // handling. Diamonds are written twice in each branch and the second write wins: the
            // viewer sees the value from the notification body, and anyone else sees dashes.
            if (Player.Id==acc.Id)
            {
                TxtDiamond.text = Player.Diamonds.ToString();

                TxtPlayScore.text = Player.playscore.ToString();
                TxtGameCount.text = Player.totalGames.ToString();
                TxtVGameCount.text = Player.victoryGames.ToString();
                TxtScore.text = Player.Score.ToString();
                TxtDiamond.text = player.Diamonds.ToString();
                BtnFriend.gameObject.SetActive(false);
            }else
            {
                TxtDiamond.text = Player.Diamonds.ToString();

                TxtPlayScore.text = Player.playscore.ToString();
                TxtGameCount.text = Player.totalGames.ToString();
                TxtVGameCount.text = Player.victoryGames.ToString();
                TxtScore.text = Player.Score.ToString();
                TxtDiamond.text = "--";

                RetrieveProxy().loadPlayerSocial(Player.Id);
            }
        }

        private void OnClickBtnFriend()
        {
            // Sends the request without closing the dialog or changing the button.
            RetrieveProxy().sendFriendshipReqeust(Player.Id);
        }

        private void close()
        {
            DialogManager.removeDialog(gameObject);
        }
    }
}
