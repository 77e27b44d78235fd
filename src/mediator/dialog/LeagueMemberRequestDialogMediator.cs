/*
 * Shows pending requests to join a league. Registration asks the proxy once for the request list.
 * The GET_LEAGUE_MEMBER_REQUEST reply then appends one row per request under ContentPanel.
 * onHandleMemberRequest removes the row whose item id matches a handled request's id and shows a
 * hint for that row.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using com.avalon.entity;
using UnityEngine.Events;
using com.game.pureMVC;
using UnityEngine;
using com.avalon.mediator.component;
using com.avalon.utils;
using UnityEngine.UI;

namespace com.avalon.mediator.dialog
{
    public class LeagueMemberRequestDialogMediator : AvalonAppMediator
    {
        #region UI
        public GameObject ContentPanel;
        public GameObject PrefabMember;
        public Scrollbar bar;
        #endregion
        
        public override void OnRegister()
        {
            LoadRequestList();
        }

        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[constant.AvalonConstants.GET_LEAGUE_MEMBER_REQUEST] = new BaseMediator.handler(onGetMemberRequestList);
        }

        private void onGetMemberRequestList(INotification notification)
        {
            GameEvent gameEvent = (GameEvent)notification.Body;
            int code = gameEvent.GetCode();
            // A nonzero code leaves the panel as it is, and a zero code appends rows without
            // clearing the ones already there.
            if (code == 0)
            {
                List<LeagueMemberVO> list = gameEvent.getData<List<LeagueMemberVO>>("list");
                foreach (LeagueMemberVO member in list)
                {
                    GameObject row = Instantiate(PrefabMember);
                    LeagueMemberRequestItemMediator item = row.GetComponent<LeagueMemberRequestItemMediator>();
                    // Each row gets its member entry before show and is then parented; localScale
                    // is reset because SetParent keeps world scale.
                    item.Item = member;
                    item.show();
                    row.transform.SetParent(ContentPanel.transform);
                    row.transform.localScale = Vector2.one;
                }
            }
        }
        
        private void onHandleMemberRequest(INotification notification)
        {
            GameEvent gameEvent = (GameEvent)notification.Body;
            int code = gameEvent.GetCode();
            if (code == 0)
            {
                int id = gameEvent.getData<int>("id");
                // Rows are matched through their FriendRequestItem's Item.Id; Destroy takes effect
                // at the end of the frame, so the loop finishes over the full child list.
                foreach (Transform trs in ContentPanel.transform)
                {
                    if (trs.GetComponent<FriendRequestItem>().Item.Id == id)
                    {
                        Destroy(trs.gameObject);
                        gameRoomScene.DialogManager.HintInfo("已处理");
                    }
                }
            }
        }

        private void LoadRequestList()
        {
            RetrieveProxy().listLeagueMemberRequest();
        }
    }
}
