/*
 * Lists the room's spectators in a dialog. OnRegister fills the list from the room's current
 * viewers, and a new row is added when a player joins the room or stands up. Rows are never
 * removed here; each ViewerItemExt destroys itself.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using com.avalon.constant;
using com.avalon.entity;
using com.game.pureMVC;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.avalon.gameRoomScene;

namespace com.avalon.mediator.component
{
	public class ViewerPanel : AvalonAppMediator
	{

		public Button BgButton;

		public GameObject PlayerItemPrefab;

		public GameObject Content;

	public override void OnRegister()
		{
			// Clicking the background closes this dialog.
			BgButton.onClick.AddListener(() => {
				DialogManager.removeDialog(gameObject);
			});

           
			
			foreach (Player viewer in App.getRoom(getAppId()).getViewer())
			{
				AppendPlayer(viewer);
			}


		
    }

		override protected void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
		{
			handlers[AvalonConstants.NEW_PLAYER_JOIN_ROOM] = onJoinNewMember;
            handlers[AvalonConstants.STANDUP] = onPlayerStandup;
        }

	

		private void AppendPlayer(Player player)
		{
			GameObject go = UnityEngine.Object.Instantiate(PlayerItemPrefab);
			ViewerItemExt mediator = go.GetComponent<ViewerItemExt>();
            mediator.Player = player;
            mediator.show();
			// SetParent keeps the world transform by default, so the local scale is reset
			// afterwards; Vector2.one converts to a scale of (1, 1, 0).
			go.transform.SetParent(Content.transform);
			go.transform.localScale = Vector2.one;
		}
        private void onPlayerStandup(INotification notification)
        {
            Player newPlayer = notification.Body as Player;
            AppendPlayer(newPlayer);
        }
        private void onJoinNewMember(INotification notification)
        {
            Player newPlayer = notification.Body as Player;
            AppendPlayer(newPlayer);
        }
    }
}
