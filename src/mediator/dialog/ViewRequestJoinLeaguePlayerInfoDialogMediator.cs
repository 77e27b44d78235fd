/*
 * Shows a player who asked to join a club, with accept and refuse actions for level5 accounts. The
 * caller sets LeagueMemberVO and calls show, which fills id, name and avatar and requests user
 * info. The PLAYER_INFO handler copies the reply into the member's Player and fills in the stats.
 * Accepting or refusing sends the decision using the request record's Id and closes the dialog at
 * once.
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
    public class ViewRequestJoinLeaguePlayerInfoDialogMediator : AvalonAppMediator
    {
        public Button BtnBg;
        public Text TxtUid;
        public Text TxtUsername;
        public Text TxtPlayScore;
        public Text TxtGameCount;
        public Text TxtVGameCount;
        public Text TxtDiamond;
        public Text TxtScore;
        public SmallAvatarMediator SmallAvatarMediator;
        public Button BtnClose;
        public Button BtnAccept;
        public Button BtnRefuse;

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

            BtnAccept.onClick.AddListener(() =>
            {
                // 1 sends acceptance; the refuse button below sends 0 for the same record.
                RetrieveProxy().dealWithNewMemberRequest(LeagueMemberVO.Id, 1);
                close();
            });

            BtnRefuse.onClick.AddListener(() =>
            {
                RetrieveProxy().dealWithNewMemberRequest(LeagueMemberVO.Id, 0);
                close();
            });

            // This is checked once at register time. For other levels the two buttons keep their
            // existing visibility.
            if (App.getAccount(getAppId()).leagueLevel==LeagueLevel.level5)
            {
                BtnAccept.gameObject.SetActive(true);
                BtnRefuse.gameObject.SetActive(true);
            }
        }

        public void show()
        {
            TxtUid.text = LeagueMemberVO.Player.Id.ToString();
            TxtUsername.text = LeagueMemberVO.Player.Nickname;
            SmallAvatarMediator.loadHeadImageWithCache(false, LeagueMemberVO.Player);

            // The stats fill in only when the PLAYER_INFO reply arrives.
            RetrieveProxy().loadUserInfo(LeagueMemberVO.Player.Id);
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

            // Diamonds are shown only when the applicant is the viewer; otherwise dashes are
            // shown.
            if (LeagueMemberVO.Player.Id==acc.Id)
            {
                TxtDiamond.text = LeagueMemberVO.Player.Diamonds.ToString();
            }else
            {
                TxtDiamond.text = "--";
            }
        }

        /// <summary>
        /// Used by the background, close, accept and refuse buttons alike.
        /// </summary>
        private void close()
        {
            DialogManager.removeDialog(gameObject);
        }
    }
}
