/*
 * Shows one league member row and keeps it in step with league notifications. OnRegister wires the
 * view button to open a member info dialog for Item and subscribes the row to update and removal
 * notifications. Every row receives each notification but acts only when the carried id equals
 * Item.Id.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.avalon.mediator.dialog;
using com.avalon.utils;
using com.game.pureMVC;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class LeagueMemberItemMediator : AvalonAppMediator
    {
        public SmallAvatarMediator Head;
        public Text Nickname;
        public Text Level;
        public Text leagueLevel;
        public Button ViewInfo;
        public LeagueMemberVO Item { get; set; }

        public override void OnRegister()
        {
            ViewInfo.onClick.AddListener(() =>
            {
                var viewLeaguePlayerInfoDialogMediator =
                    DialogManager.popupDialog("Prefabs/lobby/League/ViewLeaguePlayerInfoDialog")
                        .GetComponent<ViewLeaguePlayerInfoDialogMediator>();
                viewLeaguePlayerInfoDialogMediator.LeagueMemberVO = Item;
                viewLeaguePlayerInfoDialogMediator.show();
            }
                );
        }
        
        protected override void registerNotificationHandler(
           System.Collections.Generic.Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.ON_REMOVE_LEAGUE_MEMBER] = OnRemoveLeagueMember;
            handlers[AvalonConstants.UPDATE_LEAGUE_MEMBER] = OnUpdateLeagueMember;
        }

        public void show()
        {
            Head.loadHeadImageWithCache(true, Item.Player);
            Nickname.text = Item.Player.Nickname;
            Level.text = "积分:" + Item.Player.score;
            // leagueLevel is used directly as an index into Config.LeagueLevelName, so it must lie
            // within that collection's range.
            leagueLevel.text = "职务:" + Config.LeagueLevelName[Item.Player.leagueLevel];
        }


        //刷新
        private void OnUpdateLeagueMember(INotification notification)
        {
            // The body is a GameEvent carrying the member id and the new level. A matching row
            // stores the level and reruns show, which only sets text and the head image, so no
            // listeners are added twice.
            var body = notification.Body as GameEvent;
            var id = body.getData<int>("id");
            var level = body.getData<int>("level");
            if (Item.Id == id)
            {
                Item.Player.leagueLevel = level;
                show();
            }
        }
        private void OnRemoveLeagueMember(INotification notification)
        {
            // The body here is a bare int id, unlike the update notification; the matching row
            // destroys its own GameObject.
            var id = (int)notification.Body;
            if (Item.Id == id)
            {
                Destroy(gameObject);
            }

        }
    }



}
