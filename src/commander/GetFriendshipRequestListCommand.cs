/*
 * Builds FriendshipRequestVO objects from a friend-request list reply and publishes them under
 * "list". A non-zero code yields a network-error hint.
 */
using PureMVC.Interfaces;
using com.game.core;
using com.avalon.constant;
using System.Collections.Generic;
using com.avalon.entity;
using com.avalon.platform.utils;
using UnityEngine;

namespace com.avalon.commander
{
	public class GetFriendshipRequestListCommand : AvalonBaseCommander
	{
		
		public override void Execute (INotification notification)
		{

			try{
				JsonPacket packet = notification.Body as JsonPacket;
				int code = packet.GetInt (Constants.CODE);
				GameEvent events = new GameEvent (code);
				if (code == 0) {
					List<FriendshipRequestVO> friendshipRequestList = new List<FriendshipRequestVO> ();
					foreach (LitJson.JsonData item in packet.GetData ("list")) {
						FriendshipRequestVO fr = new FriendshipRequestVO ();
						// Here the other player's id is under "friend", not "friendId" as in the
						// friend-list reply.
						fr.Player.Id = (int)item ["friend"];
						fr.Player.Nickname = item ["nickname"].ToString ();
						fr.Id = (int)item ["id"];
						long time = (long)item ["createTime"];
						// The JSON number is unboxed to int first, because LitJson's JsonData
						// offers explicit conversion to int but not to byte.
						fr.Player.Sex = (byte)(int)item ["sex"];
						fr.Player.Head = item ["headImgUrl"].ToString ();
						// The raw long read above is turned into the request's CreateDate through
						// DateUtils.GetDateTime.
						fr.CreateDate = DateUtils.GetDateTime (time);
						fr.Statue = (int)item ["status"];
						friendshipRequestList.Add (fr);
					}
					events.putData<List<FriendshipRequestVO>> ("list",friendshipRequestList);

					SendNotification (AvalonConstants.ON_GET_FRIEND_REQUEST_LIST, events);
				} else {
					SendNotification (AvalonConstants.HINT_INFO, MSG.NETWORK_ERROR);
				}
			} catch (System.Exception e) {
				Debug.Log ("GetFriendshipRequestListCommand.cs: " + e.Message);
			}
		}

	}
}
