/*
 * Shows a hint when another player answers a friend request. Op 0 uses the accepted wording, op 1
 * the rejected wording, and any other op shows nothing.
 */
using PureMVC.Interfaces;
using com.avalon.constant;
using System;
using UnityEngine;
using com.game.core;

namespace com.avalon.commander
{
	public class HandleFriendRequestCommand : AvalonBaseCommander
	{
		
		public override void Execute (INotification notification)
		{
			try{
				JsonPacket packet = notification.Body as JsonPacket;
				int op = packet.GetInt ("op");
				string nickname = packet.GetString ("nickname");

				// {0} receives the responder's nickname and {1} the verb phrase chosen by op.
				String text = "{0}{1}你的好友请求";
				switch (op) {
				case 0:
					
					SendNotification (AvalonConstants.HINT_INFO, String.Format (text, nickname, "通过了"));
					break;
				case 1:
					SendNotification (AvalonConstants.HINT_INFO, String.Format (text, nickname, "拒绝了"));
					break;
				}
			} catch (System.Exception e) {
				Debug.Log ("HandleFriendRequestCommand.cs: " + e.Message);
			}
		}
		

	}
}
