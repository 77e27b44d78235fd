/*
 * Lists the room's microphone queue as MicItemExt rows inside Content. On register it wires the
 * background button to close the panel and appends one row per player in room.MicQueue. On LINE_UP
 * or SPEAK_IN_GAME it deletes every row and rebuilds from the queue, so the rows follow the
 * queue's current order rather than being patched one at a time.
 */
using System.Collections.Generic;
using com.game.pureMVC;
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.gameRoomScene;
using UnityEngine;
using UnityEngine.UI;
using com.avalon.utils;
using PureMVC.Interfaces;

namespace com.avalon.mediator.component
{
    public class MicListPanel : AvalonAppMediator
    {
        public Button BgButton;
        public GameObject PlayerItemPrefab;

        public GameObject Content;

		// Use this for initialization
		public override void OnRegister()
        {
            BgButton.onClick.AddListener(delegate
            {
                DialogManager.removeDialog(gameObject);
            });
            Room room = App.getRoom(getAppId());

            foreach (Player player in room.MicQueue)
            {
                AppendPlayer(player);
            }
        }

        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[(AvalonConstants.LINE_UP)] = onLineUp;
            handlers[(AvalonConstants.SPEAK_IN_GAME)] = OnSpeakInGame;
        }

        private void AppendPlayer(Player player)
        {
            // Each row is instantiated, given its player and shown before it is parented under
            // Content.
            GameObject itemObject = Instantiate(PlayerItemPrefab);
            MicItemExt item = itemObject.GetComponent<MicItemExt>();
            item.Player = player;
            item.show();
            itemObject.transform.SetParent(Content.transform);
            // The scale is reset to one after parenting, because SetParent keeps the world scale
            // and would otherwise carry Content's scale into the row.
            itemObject.transform.localScale = Vector2.one;
        }

        private void onLineUp(INotification notification)
        {
            CommonMediatorMethods.DeleteAllChildren(Content);
            Room room = App.getRoom(getAppId());
            foreach (Player player in room.MicQueue)
            {
                AppendPlayer(player);
            }
        }

        private void OnSpeakInGame(INotification notification)
        {
            CommonMediatorMethods.DeleteAllChildren(Content);
            Room room = App.getRoom(getAppId());
            foreach (Player player in room.MicQueue)
            {
                AppendPlayer(player);
            }
        }
    }
}
