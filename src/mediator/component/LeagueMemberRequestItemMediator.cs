/*
 * Shows one pending league join request. OnRegister wires the view button to open a request info
 * dialog for Item, and the row listens for ON_HANDLE_LEAGUE_REQUEST so it removes itself once its
 * request is handled. Item must be set before show.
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
    public class LeagueMemberRequestItemMediator : AvalonAppMediator
    {
        public SmallAvatarMediator Head;
        public Text Nickname;
        public Button ViewInfo;
        public Text Level;
        public LeagueMemberVO Item { get; set; }

        public override void OnRegister()
        {
            ViewInfo.onClick.AddListener(() =>
            {
                var requestInfoDialog =
                    DialogManager.popupDialog("Prefabs/lobby/League/ViewRequestJoinLeaguePlayerInfoDialog")
                        .GetComponent<ViewRequestJoinLeaguePlayerInfoDialogMediator>();
                // The dialog reads Item at click time, so Item only needs to be set before the
                // button is pressed.
                requestInfoDialog.LeagueMemberVO = Item;
                requestInfoDialog.show();
            }
                );
        }

        protected override void registerNotificationHandler(
          System.Collections.Generic.Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.ON_HANDLE_LEAGUE_REQUEST] = OnHandleLeagueRequest;
        }

        private void OnHandleLeagueRequest(INotification notification)
        {
            // The body is the handled request's id as an int. Every row checks it, and only the
            // row whose Item.Id matches destroys its GameObject.
            var id = (int)notification.Body;
            if (Item.Id == id)
            {
                Destroy(gameObject);
            }

        }

        public void show()
        {
            Head.loadHeadImageWithCache(true, Item.Player);
            Nickname.text = Item.Player.Nickname;
            Level.text = "积分:" + Item.Player.score;
            ViewInfo.onClick.AddListener(() =>
            {

            }
                );
        }
    }



}
