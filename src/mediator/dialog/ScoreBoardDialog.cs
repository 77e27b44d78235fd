/*
 * Shows the record of one finished game. GameId must be set before show, which asks the proxy to
 * load that game. The ON_GET_GAME_BY_ID reply carries a ScoreBoard that fills the start and stop
 * times, one seat per player item, a list of checks, a row per mission and a colored result line.
 * Seats receive their list positions at registration so they line up with the players' indices.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using com.avalon.entity;
using com.game.pureMVC;
using UnityEngine;
using com.avalon.mediator.component;
using UnityEngine.UI;
using com.avalon.utils;
using System;
using Vector2 = UnityEngine.Vector2;
using Object = UnityEngine.Object;
using com.avalon.platform.utils;

namespace com.avalon.mediator.dialog
{
    public class ScoreBoardDialog : AvalonAppMediator
    {
        #region UI
        public Text TxtStart;
        public Text TxtStop;
        public Text TxtResult;
        public Button BgButton;
        public GameObject Content;
        public GameObject PrefabMission;
        public List<ScoreBoarderSeat> Seats;
        public GameObject PreFabCheck;//查验预制体  
        public Image checkList;
        #endregion

        public override void OnRegister()
        {
            BgButton.onClick.AddListener(close);
            //设置Seats
            for (var i = 0; i < Seats.Count; i++)
            {
                // Each seat's Index equals its list position, so Seats must be ordered in seat
                // order.
                var seat = Seats[i];
                seat.Index = i; 
            }
        }

        public void show()
        {
            RetrieveProxy().loadGame(GameId);
        }

        public string GameId { get; set; }

        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[constant.AvalonConstants.ON_GET_GAME_BY_ID] = new BaseMediator.handler(onLoadGame);
        }

        private void close()
        {
            gameRoomScene.DialogManager.removeDialog(gameObject);
        }

        private void onLoadGame(INotification notification)
        {
            ScoreBoard scoreBoard = notification.Body as ScoreBoard;

            // Both times go through DateUtils.GetDateTime and are printed as year/month/day
            // hour:minute:second.
            TxtStart.text = "开始时间:" + DateUtils.GetDateTime(scoreBoard.GameResult.startTime).ToString("yyyy/MM/dd HH:mm:ss");
            TxtStop.text = "结束时间:" + DateUtils.GetDateTime(scoreBoard.GameResult.stopTime).ToString("yyyy/MM/dd HH:mm:ss");
            //seats
            foreach (PlayerItem playerItem in scoreBoard.GameResult.Items)
            {
                // A player's Index selects its seat directly, so Seats must hold more entries than
                // the highest index or the lookup throws.
                Seats[playerItem.Index].PlayerItem = playerItem;
                Seats[playerItem.Index].show();
            }

            // The check panel is activated only when there are checks; with none, it keeps its
            // current active state.
            if (scoreBoard.CheckList.Count > 0)
            {
                checkList.gameObject.SetActive(true);
                foreach (var item in scoreBoard.CheckList)
                {
                    GameObject row = Instantiate(PreFabCheck);
                    row.transform.SetParent(checkList.transform);

                   ScoreBoardCheckMediator check = row.GetComponent<ScoreBoardCheckMediator>();
                    // Keys and values are zero-based seat indices shown as one-based; an entry of
                    // 0 to 3 is displayed as seat 1 checking seat 4.
                    check.CheckIndex = item.Key + 1;
                    check.TargetIndex = item.Value + 1;
                    check.show();
                }
            }
            //missions
            foreach (ScoreBoardMission mission in scoreBoard.Missions)
            {
                GameObject row = Instantiate(PrefabMission);
                row.transform.SetParent(Content.transform);
                row.transform.localScale = Vector2.one;
                ScoreBoardMissionMediator missionItem = row.GetComponent<ScoreBoardMissionMediator>();
                missionItem.Mission = mission;
                missionItem.show();
                // The layout is rebuilt after each mission row so that Content's size follows its
                // children.
                CommonMediatorMethods.UpdateLayout(Content.GetComponent<RectTransform>());
            }

            // Cases compare against int casts of GameResult; an assassination uses the red color
            // with its own text, and any other value leaves TxtResult as it was set in the scene.
            switch (scoreBoard.GameResult.GameResult)
            {
                case (int)constant.GameResult.RED:
                    TxtResult.text = "红方胜利";
                    TxtResult.color = new Color(0.59f, 0.15f, 0.15f);
                    break;
                case (int)constant.GameResult.BLUE:
                    TxtResult.text = "蓝方胜利";
                    TxtResult.color = new Color(0.21f, 0.48f, 0.76f);
                    break;
                case (int)constant.GameResult.ASSASSINATE:
                    TxtResult.color = new Color(0.59f, 0.15f, 0.15f);
                    TxtResult.text = "梅林被杀，红方胜利";
                    break;
            }
        }

    }
}
