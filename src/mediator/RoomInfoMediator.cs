/*
 * Keeps the room header UI in step with the room model: the room name, a state label, the live
 * event timer, and the viewer and mic-queue counts. OnRegister wires the buttons, most of which
 * only pop dialog prefabs, and fills every label once from the current room. After that, each
 * registered notification re-reads the room from App by app id and rewrites one label. Most state
 * labels come from stateName, indexed by the room state's id, so stateName has to be filled in
 * OnRegister before any handler or resume uses it. The timer label is refreshed every frame in
 * Update, not by notification.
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
using com.avalon.utils;
using com.avalon.mediator.dialog;

namespace com.avalon.mediator
{
    public class RoomInfoMediator : AvalonAppMediator
    {
        public Button _LeaveButton;
        public Text TimerLabel;
        public Text roomState;
        public Text TxtRoomName;
        public Button viewerButton;
        public Button micButton;
        public Button SettingButton;
        public Button RoomSettingButton;
        public Text viewerCount;
        public Text micListCount;

        /// <summary>
        /// Display names for room states, indexed by room state id. It is built in OnRegister with
        /// nine entries, so only ids 0 through 8 map to a name, and any other id throws when
        /// indexed.
        /// </summary>
        private List<string> stateName;

        public override void OnRegister()
        {
            viewerButton.onClick.AddListener(delegate ()
            {
                DialogManager.popupDialog("Prefabs/room/ViewerPanel");
            });

            SettingButton.onClick.AddListener(delegate()
            {
                DialogManager.popupDialog("Prefabs/Dialog/SettingDialog");
            });

            RoomSettingButton.onClick.AddListener(delegate ()
            {
                // Unlike the other dialogs opened here, this one is displayed by calling show() on
                // its mediator after the prefab is popped.
                var dialog = DialogManager.popupDialog("Prefabs/dialog/RoomSettingDialog").GetComponent<RoomSettingDialogMediator>();
                dialog.show();
            });

            _LeaveButton.onClick.AddListener(leaveRoom);

            //开启排麦 打开排麦dialog
            micButton.onClick.AddListener(delegate ()
            {
                DialogManager.popupDialog("Prefabs/room/MicListPanel");
            });

            // Initial fill. The labels are written once here from the current room, and later
            // changes arrive through the handlers registered below.
            Room room = App.getRoom(getAppId());
            TxtRoomName.text = room.Name;
            stateName = new List<string> { "等待游戏", "游戏倒计时", "仙女验人", "发言讨论", "开始投票", "选择队员", "MVP投票", "队伍出征", "刺客下刀" };
            roomState.text = stateName[room.GetState().Id()];
            updateViewerCount();
        }

        protected override void registerNotificationHandler(Dictionary<string, handler> handlers)
        {
            handlers[AvalonConstants.GAME_PREPARED] = new handler(onGamePrepared);
            handlers[AvalonConstants.START_SELECT_TEAM] = new handler(onStartSelectTeam);

            handlers[AvalonConstants.START_SPEAKING_IN_TURN] = new handler(onStartSpeakInGame);

            handlers[AvalonConstants.START_VOTE] = new handler(onStartVote);

            handlers[AvalonConstants.START_EXPEDTION] = new handler(onStartExpedtion);

            handlers[AvalonConstants.STOP_VOTE] = new handler(onStopVote);
            handlers[AvalonConstants.STOP_MVP_VOTE] = new handler(onStopMvpVote);

            handlers[AvalonConstants.STOP_EXPEDTION] = new handler(onStopExpedition);

            handlers[AvalonConstants.FAIRY_CHECK_START] = new handler(onFairyCheckStart);

            handlers[AvalonConstants.UPDATE_VIEWER_COUNT] = new handler(updateViewerCount);

            handlers[AvalonConstants.START_ASSASSINATE] = new handler(onStartAssassinate);

            handlers[AvalonConstants.IDLE] = new handler(onIdle);

            handlers[AvalonConstants.GAME_OVER] = new handler(onGameover);

            handlers[AvalonConstants.UPDATE_ROOM] = new handler(onRoomUpdate);

            //更新排麦人数
            handlers[AvalonConstants.UPDATE_MIC_COUNT] = new handler(UpdateMicCount);
        }

        /// <summary>
        /// Unity calls this on pause and on resume. On resume the state label and both counts are
        /// re-read from the room model, so they match the room after time in the background.
        /// </summary>
        void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus == false)
            {
                Room room = App.getRoom(getAppId());
                roomState.text = stateName[room.GetState().Id()];
                updateViewerCount();
            }
        }

        void Update()
        {
            // Runs every frame. The null check skips the frame when App returns no room for this
            // app id, and the timer label then keeps its last text.
            Room room = App.getRoom(getAppId());
            if (room == null) return;
            TimerLabel.text = room.EventTime.ToString();
        }

        /// <summary>
        /// 更新上麦人数
        /// 
        /// UPDATE_MIC_COUNT
        /// </summary>
        /// <param name="notification"></param>
        void UpdateMicCount(INotification notification)
        {
            var room = App.getRoom(getAppId());
            // Shown in parentheses, so a queue of three users displays "(3)".
            micListCount.text = string.Format("({0})", room.MicQueue.Count);
        }

      

        /// <summary>
        /// Leaving is allowed only when the account state id is 0 or 1. In that case it only sends
        /// the proxy's joinLobby request and does not change scene itself. Any other state shows a
        /// hint, and the player stays in the room.
        /// </summary>
        void leaveRoom()
        {
            Account acc = App.getAccount(getAppId());
            if (acc.GetState().Id() == 0 || acc.GetState().Id() == 1)
            {
                // The proxy is looked up by its full type name string, so it has to be registered
                // in the facade under that same key.
                AvalonProxy proxy = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
                proxy.joinLobby();
            }
            else
            {
                DialogManager.HintInfo("游戏中不能离开房间");
            }
        }

        /// <summary>
        /// Notification-shaped wrapper, so UPDATE_VIEWER_COUNT can reuse the parameterless refresh
        /// that OnRegister and the resume path call.
        /// </summary>
        void updateViewerCount(INotification notification)
        {
            updateViewerCount();
        }

        void onStopMvpVote(INotification notification)
        {
            Room room = App.getRoom(getAppId());
            roomState.text = stateName[room.GetState().Id()];
        }

        void updateViewerCount()
        {
            // Rewrites the viewer count and the mic queue count together, so the mic label is also
            // filled at start and on resume.
            Room room = App.getRoom(getAppId());
            viewerCount.text = string.Format("({0})", room.getViewer().Count);
            micListCount.text = string.Format("({0})", room.MicQueue.Count);

        }

        void onStartAssassinate(INotification notification)
        {
            Room room = App.getRoom(getAppId());
            roomState.text = stateName[room.GetState().Id()];
        }

        void onIdle(INotification notification)
        {
            Room room = App.getRoom(getAppId());
            roomState.text = stateName[room.GetState().Id()];
        }

        void onGameover(INotification notification)
        {
            Room room = App.getRoom(getAppId());
            roomState.text = stateName[room.GetState().Id()];
        }

        void onRoomUpdate(INotification notification)
        {
            Room room = App.getRoom(getAppId());
            TxtRoomName.text = room.Name;
        }

        void onFairyCheckStart(INotification notification)
        {
            Room room = App.getRoom(getAppId());
            roomState.text = stateName[room.GetState().Id()];
        }

        void onStartVote(INotification notification)
        {
            Room room = App.getRoom(getAppId());
            roomState.text = stateName[room.GetState().Id()];
        }

        void onStartExpedtion(INotification notification)
        {
            Room room = App.getRoom(getAppId());
            roomState.text = stateName[room.GetState().Id()];
        }

        /// <summary>
        /// Shows fixed text instead of a stateName entry. The label stops following the room state
        /// id until the next state notification rewrites it.
        /// </summary>
        void onStopVote(INotification notification)
        {
            roomState.text = "投票结束";
        }

        void onStopExpedition(INotification notification)
        {
            // Empties the label. The next handler that reads the state id puts a stateName entry
            // back.
            roomState.text = "";
        }

        void onStartSpeakInGame(INotification notification)
        {
            Room room = App.getRoom(getAppId());
            roomState.text = stateName[room.GetState().Id()];
        }

        void onStartSelectTeam(INotification notification)
        {
            Room room = App.getRoom(getAppId());
            roomState.text = stateName[room.GetState().Id()];
        }

        void onGamePrepared(INotification notification)
        {
            Room room = App.getRoom(getAppId());
            roomState.text = stateName[room.GetState().Id()];
        }
    }
}
