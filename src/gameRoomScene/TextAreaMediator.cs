/*
 * Shows the room's message log as a scrolling list of text objects. On register and on app resume
 * it deletes its children and rebuilds them from App.getRoom(appId).Messages; after that each
 * ON_NEW_MESSAGE adds one entry. GAME_PREPARED clears the view only, not the room's log. Each
 * entry added starts a coroutine that scrolls to the bottom after the frame's layout.
 */
using com.avalon.entity;
using com.avalon.mediator;
using com.game.pureMVC;
using System;
using System.Collections;
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.mediator.component;
using com.avalon.utils;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace com.avalon.gameRoomScene
{
	public class TextAreaMediator : AvalonAppMediator
	{
		public ScrollRect TextScorllView;
		public GameObject PrefabSystemMessageText;
		public GameObject PrefabKaiHuangMessageText;
		public GameObject messageText;

		public override void OnRegister()
		{
			StartCoroutine(LoadAllMessageOnPublicChannel());
		}

		private void OnApplicationPause(bool pauseStatus)
		{
			// Messages logged during a pause were not broadcast, because Room.addMessage returns
			// early then, so the whole log is rebuilt here.
			if (!pauseStatus)
			{
				StartCoroutine(LoadAllMessageOnPublicChannel());
			}
		}

		/// <summary>
		/// All the work runs in the first step, before the single yield.
		/// </summary>
		private IEnumerator LoadAllMessageOnPublicChannel()
		{
			CommonMediatorMethods.DeleteAllChildren(messageText);
			foreach (MessageItem message in App.getRoom(getAppId()).Messages)
			{
				createNewMessage(message);
			}
			yield return null;
		}



		protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
		{
			handlers[AvalonConstants.ON_NEW_MESSAGE] = onNewMessage;
			handlers[AvalonConstants.GAME_PREPARED] = onGamePrepare;
		}

		private void onGamePrepare(INotification notification)
		{
			CommonMediatorMethods.DeleteAllChildren(messageText);
		}

		private void onNewMessage(INotification notification)
		{
			MessageItem message = (notification.Body as MessageItem);
			createNewMessage(message);
		}

		private void createNewMessage(MessageItem messageItem)
		{
			// PLAYER, MISSION_RESULT and SYSTEM share the system prefab and KAIHUANG has its own;
			// any other type creates nothing but still scrolls.
			switch (messageItem.Type)
			{
				case MSGType.PLAYER:
				case MSGType.MISSION_RESULT:
				case MSGType.SYSTEM:
					GameObject go = GameObject.Instantiate(PrefabSystemMessageText);
					go.transform.SetParent(messageText.transform);
					go.transform.localScale = Vector2.one;
					go.GetComponent<MessageItemExt>().show(messageItem);
					break;
				case MSGType.KAIHUANG:
					GameObject kaiHuangText = GameObject.Instantiate(PrefabKaiHuangMessageText);
					kaiHuangText.transform.SetParent(messageText.transform);
					kaiHuangText.transform.localScale = Vector2.one;
					kaiHuangText.GetComponent<KaiHuangMessageItemExt>().show(messageItem);
					break;
			}
			StartCoroutine(scrollDown());
		}

		private IEnumerator scrollDown() {
			// Waiting for end of frame and forcing a layout rebuild lets the new child's size
			// count before ScrollToBottom.
			yield return new WaitForEndOfFrame();
			LayoutRebuilder.ForceRebuildLayoutImmediate (messageText.GetComponent<RectTransform>());
			TextScorllView.ScrollToBottom();
		}


	}
}
