/*
 * Starts a WeChat payment from the server's order reply. Code 0 hands the packet's data string to
 * the platform pay call and then announces it with a GameEvent holding the code. Any other code
 * shows a network error hint, and exceptions are only logged.
 */
using System;
using com.game.core;
using PureMVC.Interfaces;
using UnityEngine;
using com.avalon.constant;
using LitJson;
using com.avalon.entity;
using com.avalon.platform.utils;

namespace com.avalon.commander
{
	public class WeChatPayCommand:AvalonBaseCommander
	{
		public override void Execute(INotification notification)
		{
			try {
				JsonPacket jp=notification.Body as JsonPacket;
				int c = jp.GetInt(Constants.CODE);
				GameEvent evt = new GameEvent (c);
				if (c == 0) {
					string data=jp.GetString("data");
					PlatFormCallUtils.getInstance().Pay(data);
					SendNotification(AvalonConstants.ON_WE_CHAT_PAY,evt);
				} else {
					SendNotification (AvalonConstants.HINT_INFO, MSG.NETWORK_ERROR);
				}
			} catch (Exception e) {
				Debug.Log ("WeChatPayCommand.cs: "+e.Message);
			}
		}
	}
}
