/*
 * Shows a friends dialog with two tabs, a friend list and a list of incoming friend requests, and
 * both tabs share one content panel. Turning a tab's toggle on clears the panel and asks
 * AvalonProxy for that tab's list. The matching notification handler clears the panel again and
 * fills it with one row per entry. Delete and accept replies then remove the row whose entry id
 * matches, so each reply expects the panel to hold the row type of the tab that sent the request.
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
using com.avalon.constant;
using com.avalon.proxy;
using com.avalon.gameRoomScene;

namespace com.avalon.mediator.dialog
{
    public class FriendDialogMediator : AvalonAppMediator
    {
        #region UI
        public Toggle ToggleFriendList;
        public Toggle ToggleFriendRequest;
        public GameObject ContentPanel;
        public GameObject PrefabFriend;
        public GameObject PrefabRequest;
        #endregion
        public override void OnRegister()
        {
            // Both listeners act only when their toggle turns on, so turning a toggle off sends no
            // request.
            ToggleFriendList.onValueChanged.AddListener((isOn) =>
            {
                if (isOn)
                {
                    LoadFriendList();
                }
            });

            ToggleFriendRequest.onValueChanged.AddListener((isOn) =>
            {
                if (isOn)
                {
                    LoadFriendshipRequestList();
                }
            });

            // Setting isOn raises onValueChanged when it changes the toggle's state, which starts
            // the first friend-list load as the dialog opens.
            ToggleFriendList.isOn = true;
        }

        /// <summary>
        /// Maps the four server replies to their handlers; each handler acts only when the event
        /// code is 0.
        /// </summary>
        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.ON_GET_FRIEND_LIST] = new BaseMediator.handler(onGetFriendList);
            handlers[AvalonConstants.ON_DELETE_FRIEND] = new BaseMediator.handler(onDeleteFriend);
            handlers[AvalonConstants.ON_GET_FRIEND_REQUEST_LIST] = new BaseMediator.handler(onGetFriendRequest);
            handlers[AvalonConstants.ON_ACCEPT_FRIENDSHIP_REQUEST] = new BaseMediator.handler(onAcceptFriendRequest);
        }

        private void onDeleteFriend(INotification notification)
        {
            GameEvent gameEvent = (GameEvent)notification.Body;
            int code = gameEvent.GetCode();
            // A nonzero code leaves the panel untouched and shows no hint.
            if (code == 0)
            {
                int id = gameEvent.getData<int>("id");
                // Every child must carry a FriendItem for this lookup, so it works only while
                // friend rows are displayed; Destroy takes effect at the end of the frame, so the
                // loop still walks the full child list.
                foreach (Transform trs in ContentPanel.transform)
                {
                    if (trs.GetComponent<FriendItem>().Item.Id == id)
                    {
                        Destroy(trs.gameObject);
                    }
                }
                DialogManager.HintInfo("删除好友");
            }
        }

        private void onGetFriendList(INotification notification)
        {
            GameEvent gameEvent = (GameEvent)notification.Body;
            int code = gameEvent.GetCode();
            if (code == 0)
            {
                // The panel is cleared again on reply, so a repeated reply replaces the rows
                // instead of appending to them.
                CommonMediatorMethods.DeleteAllChildren(ContentPanel);
                List<FriendshipVO> list = gameEvent.getData<List<FriendshipVO>>("list");
                foreach (FriendshipVO friendship in list)
                {
                    GameObject row = Instantiate(PrefabFriend);
                    FriendItem item = row.GetComponent<FriendItem>();
                    item.Item = friendship;
                    item.show();
                    // The row is parented after show(); localScale is reset to one because
                    // SetParent keeps world scale by default, which would otherwise distort the
                    // row under a scaled canvas.
                    row.transform.SetParent(ContentPanel.transform);
                    row.transform.localScale = Vector2.one;
                }
            }
        }

        private void onGetFriendRequest(INotification notification)
        {
            GameEvent gameEvent = (GameEvent)notification.Body;
            int code = gameEvent.GetCode();
            if (code == 0)
            {
                // Same clear-and-fill pattern as onGetFriendList, but with request rows built from
                // PrefabRequest.
                CommonMediatorMethods.DeleteAllChildren(ContentPanel);
                List<FriendshipRequestVO> list = gameEvent.getData<List<FriendshipRequestVO>>("list");
                foreach (FriendshipRequestVO request in list)
                {
                    GameObject row = Instantiate(PrefabRequest);
                    FriendRequestItem item = row.GetComponent<FriendRequestItem>();
                    item.Item = request;
                    item.show();
                    row.transform.SetParent(ContentPanel.transform);
                    row.transform.localScale = Vector2.one;
                }
            }
        }

        private void onAcceptFriendRequest(INotification notification)
        {
            GameEvent gameEvent = (GameEvent)notification.Body;
            int code = gameEvent.GetCode();
            if (code == 0)
            {
                int id = gameEvent.getData<int>("id");
                foreach (Transform trs in ContentPanel.transform)
                {
                    // Same lookup as onDeleteFriend but against FriendRequestItem rows; the hint
                    // appears once per matching row, so none appears if the row is already gone.
                    if (trs.GetComponent<FriendRequestItem>().Item.Id == id)
                    {
                        Destroy(trs.gameObject);
                        DialogManager.HintInfo("添加好友");
                    }
                }
            }
        }


        private void LoadFriendList()
        {
            // The panel is emptied before the request so old rows disappear while the reply is
            // pending.
            CommonMediatorMethods.DeleteAllChildren(ContentPanel);
            ((AvalonProxy)FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString())).getFriendList();
        }

        private void LoadFriendshipRequestList()
        {
            CommonMediatorMethods.DeleteAllChildren(ContentPanel);
            ((AvalonProxy)FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString())).getFriendshipReqeustList();
        }
    }
}
