/*
 * Shows a club member's profile and lets level5 accounts change the member's level or remove the
 * member. The caller sets LeagueMemberVO and then calls show, which fills id, name and avatar and
 * requests full user info. The PLAYER_INFO handler copies the reply into the member's Player and
 * fills in the stats. Level changes and removal go straight to the proxy using the member record's
 * Id, not the player's Id.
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
    public class ViewLeaguePlayerInfoDialogMediator : AvalonAppMediator
    {
        public Button BtnBg;
        public Text TxtUid;
        public Text TxtUsername;
        public Text TxtPlayScore;
        public Text TxtGameCount;
        public Text TxtVGameCount;
        public Text TxtDiamond;
        public Text TxtScore;
        public Button BtnTake;
        public Dropdown DDLevel;
        public SmallAvatarMediator SmallAvatarMediator;
        public Button BtnClose;
        public LeagueMemberVO LeagueMemberVO { get; set; }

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

            // This button removes the member from the club.
            BtnTake.onClick.AddListener(OnClickBtnTake);
        }

        private void OnChangedLevel(int option)
        {
            // The dropdown index is offset by two from the level value, so option 0 sends level 2
            // and option 3 sends level 5.
            RetrieveProxy().ChangeLeagueLevel(LeagueMemberVO.Id, option + 2);
        }

        public void show()
        {
            TxtUid.text = LeagueMemberVO.Player.Id.ToString();
            TxtUsername.text = LeagueMemberVO.Player.Nickname;
            SmallAvatarMediator.loadHeadImageWithCache(false, LeagueMemberVO.Player);
            RetrieveProxy().loadUserInfo(LeagueMemberVO.Player.Id);

            Account acc = App.getAccount(getAppId());

            // Only level5 accounts may edit the level. The remove button is also kept hidden on
            // their own entry, so they cannot remove themselves.
            if (acc.leagueLevel==LeagueLevel.level5)
            {
                DDLevel.interactable = true;
                if (acc.Id != LeagueMemberVO.Player.Id)
                    BtnTake.gameObject.SetActive(true);
            }else
            {
                DDLevel.interactable = false;
            }

            // The value is set before the listener is attached, so filling in the current level
            // does not send a change request.
            DDLevel.value = LeagueMemberVO.Player.leagueLevel-2;
            DDLevel.onValueChanged.AddListener(OnChangedLevel);
        }

        protected override void registerNotificationHandler(Dictionary<String, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.PLAYER_INFO] = OnGetPlayerInfo;
        }

        private void OnGetPlayerInfo(PureMVC.Interfaces.INotification notification)
        {
            Player player = notification.Body as Player;
            LeagueMemberVO.Player.copyFrom(player);

            Account acc = App.getAccount(getAppId());

            TxtPlayScore.text = LeagueMemberVO.Player.playscore.ToString();
            TxtGameCount.text = LeagueMemberVO.Player.totalGames.ToString();
            TxtVGameCount.text = LeagueMemberVO.Player.victoryGames.ToString();
            TxtScore.text = LeagueMemberVO.Player.Score.ToString();

            // Diamonds are shown only on the viewer's own profile; other members show dashes.
            if (LeagueMemberVO.Player.Id == acc.Id)
            {
                TxtDiamond.text = LeagueMemberVO.Player.Diamonds.ToString();
            }
            else
            {
                TxtDiamond.text = "--";
            }
        }


        private void OnClickBtnTake()
        {
            RetrieveProxy().deleteLeagueMember(LeagueMemberVO.Id);
            // The dialog closes without waiting for a reply from the proxy.
            close();
        }

        private void close()
        {
            DialogManager.removeDialog(gameObject);
        }
    }
}
