/*
 * Lists the current room's missions as MissionItemExt rows under content. Rows are built from all
 * of the room's missions on registration, one is appended per new-mission notification, and all
 * are removed when a game is prepared. On resume from pause the dialog closes if the room is back
 * in READY, otherwise it rebuilds every row. updateView caches the room in _room, which
 * onNewMission relies on.
 */
using System.Collections.Generic;
using com.game.pureMVC;
using UnityEngine;
using UnityEngine.UI;
using com.avalon.mediator.component;
using PureMVC.Interfaces;
using com.avalon.gameRoomScene;
using System;
using com.avalon.utils;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.platform.utils;
using com.avalon.proxy;
using PureMVC.Patterns;

namespace com.avalon.mediator
{
    public class RecordDialogMediator:AvalonAppMediator
    {
        public Button closeButton;
        public GameObject content;
        private Room _room;
        public GameObject prefabMission;
        
        public override void OnRegister()
        {
            closeButton.onClick.AddListener(OnClickCloseButton);
            updateView();
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus == false)
            {
                Room room = App.getRoom(getAppId());
                if (room.GetState().Id() == RoomState.ID.READY)
                {
                    DialogManager.removeDialog(this.gameObject);
                }
                else
                {
                    // Destroy is deferred to the end of the frame, so the old rows are still
                    // present while updateView adds the new ones.
                    foreach (Transform child in content.transform)
                    {
                        UnityEngine.Object.Destroy(child.gameObject);
                    }
                    updateView();
                }
            }
        }
        
        private void updateView()
        {
            _room = App.getRoom(getAppId());
            // Example: a room with three missions yields rows for missions 0, 1 and 2 in order.
            for (short i = 0; i < _room.missionCount(); i++)
            {
                Mission mission = _room.getMission(i);
                createMission(mission);
            }
        }

        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.GAME_PREPARED] = onGamePrepared;
            handlers[AvalonConstants.NEW_MISSION] = onNewMission;
        }
        
        private void onNewMission(INotification notification)
        {
            // Uses the room cached by updateView, so this handler depends on OnRegister having run
            // first.
            createMission(_room.getCurrentMission());
        }
        
        private void createMission(Mission mission)
        {
            GameObject go = UnityEngine.Object.Instantiate(prefabMission);
            go.transform.SetParent(content.transform);
            go.transform.localScale = UnityEngine.Vector2.one;
            MissionItemExt missionItemExt = go.GetComponent<MissionItemExt>();
            missionItemExt.Mission = mission;
            missionItemExt.show();
            // The layout is refreshed after every row so content fits the new row.
            CommonMediatorMethods.UpdateLayout(content.GetComponent<RectTransform>());
        }
        
        private void onGamePrepared(INotification notification)
        {
            // Rows are cleared but not rebuilt; later missions are added one at a time by
            // onNewMission.
            foreach (Transform child in content.transform)
            {
                UnityEngine.Object.Destroy(child.gameObject);
            }
        }
        
        private void OnClickCloseButton()
        {
            DialogManager.removeDialog(this.gameObject);
        }

    }
}
