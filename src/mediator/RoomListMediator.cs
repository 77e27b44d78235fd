/*
 * Shows the lobby's room list one level at a time and sends match requests for the level currently
 * shown. On register it asks the proxy for the room list, and the REQUEST_ROOM_LIST reply displays
 * level 1. Turning on any level toggle rebuilds the list from the Lobby model for that level: it
 * clears all child items, filters by level, sorts, then instantiates one item prefab per room.
 * Newly created rooms arrive by notification and are appended only when their level matches the
 * one shown.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;

using PureMVC.Patterns;
using PureMVC.Interfaces;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using com.game.pureMVC;
using com.avalon.proxy;
using com.avalon.gameRoomScene;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.mediator.component;
using com.avalon.mediator.dialog;


namespace com.avalon.mediator
{
    public class RoomListMediator : AvalonAppMediator
    {
        public GameObject Content;
        public Toggle level1;
        public Toggle level2;
        public Toggle level3;
        public Button BtnCreateRoom;
        public Button BtnMatch;

        /// <summary>
        /// The level being shown. Only initRoomView sets it, so it stays 0 until the first list
        /// reply or toggle event. Match sends this value, and onCreateRoom filters by it.
        /// </summary>
        int level;

        public override void OnRegister()
        {
            level1.onValueChanged.AddListener(onLevel1Event);
            level2.onValueChanged.AddListener(onLevel2Event);
            level3.onValueChanged.AddListener(onLevel3Event);

            BtnMatch.onClick.AddListener(OnClickBtnMatch);
            BtnCreateRoom.onClick.AddListener(OnClickBtnCreateRoom);

            AvalonProxy proxy = RetrieveProxy();
            proxy.RequestRoomList();
        }

        private void OnClickBtnMatch()
        {
            var proxy = RetrieveProxy();
            proxy.Match(level);

            // A freeze dialog blocks input while matching. onMatchFailed hides it again.
            DialogManager.showFreezeDialog();
        }

        void OnClickBtnCreateRoom()
        {
            DialogManager.popupDialog("Prefabs/dialog/CreateRoomDialog");
        }

        protected override void registerNotificationHandler(Dictionary<string, handler> handlers)
        {
            handlers[AvalonConstants.CREATE_TEMP_ROOM] = new handler(onCreateRoom);
            handlers[AvalonConstants.MATCH_FAILED] = new handler(onMatchFailed);
            handlers[AvalonConstants.REQUEST_ROOM_LIST] = new handler(onRequestRoomList);
        }

        void onMatchFailed(INotification notification)
        {
            DialogManager.hideFreezeDialog();
            DialogManager.HintInfo("未匹配到当前等级的房间，请重新匹配");
        }

        void onCreateRoom(INotification notification)
        {
            RoomItem item = notification.Body as RoomItem;
            // Appended at the end without re-sorting, so the new room stays after the sorted ones
            // until the list is rebuilt.
            if (item.Level == level)
            {
                createRoomItem(item);
            }
        }

        void onLevel1Event(bool value)
        {
            // Toggles also fire with false when turned off. Only the true event rebuilds the list.
            if (value)
            {
                initRoomView(1);
            }
        }

        void onLevel2Event(bool value)
        {
            if (value)
            {
                initRoomView(2);
            }
        }

        void onLevel3Event(bool value)
        {
            if (value)
            {
                initRoomView(3);
            }
        }

        void clear()
        {
            int count = Content.transform.childCount;
            // Counting first and indexing by i works because GameObject.Destroy is deferred to the
            // end of the frame, so the children stay in place while the loop runs.
            for (int i = 0; i < count; i++)
            {
                GameObject.Destroy(Content.transform.GetChild(i).gameObject);
            }
        }

        void onRequestRoomList(INotification notification)
        {
            // Always shows level 1 when the list arrives, without changing the state of any
            // toggle.
            initRoomView(1);
        }

        void initRoomView(int level)
        {
            clear();
            // The parameter shadows the field. Storing it here makes Match and onCreateRoom use
            // the level now on screen.
            this.level = level;
            Lobby lobby = App.getLobby(getAppId());
            List<RoomItem> items = new List<RoomItem>();
            foreach (var item in lobby.RoomItems())
            {
                if (level == item.Level)
                {
                    items.Add(item);
                }
            }
            items.Sort(Comparison);

            foreach (var item in items)
            {
                createRoomItem(item);
            }
        }

        void createRoomItem(RoomItem roomItem)
        {
            GameObject view = GameObject.Instantiate(Resources.Load("Prefabs/lobby/room_list/item_room_list")) as GameObject;
            view.transform.SetParent(Content.transform);
            // SetParent keeps the world transform by default, so the local scale is reset after
            // reparenting under the content object.
            view.transform.localScale = Vector2.one;
            view.GetComponent<RoomItemComponent>().setVO(roomItem);
        }

        /// <summary>
        /// Sorts rooms by player count, most first, then by id, lowest first. Example: x with 5
        /// players and id 3 against y with 5 players and id 7 returns -1, so x comes first. x with
        /// 4 players against y with 6 returns 1. It never returns 0, even when the ids are equal.
        /// </summary>
        int Comparison(RoomItem x, RoomItem y)
        {
            if (x.PlayerCount > y.PlayerCount)
            {
                return -1;  //队列x要排在队列y之前，返回-1
            }
            else if (x.PlayerCount == y.PlayerCount)
            {
                if (x.Id < y.Id)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                return 1;//队列x要排在队列y之后，返回1
            }
        }
    }
}
