/*
 * Turns a friend-list reply into FriendshipVO objects and publishes them in a GameEvent under
 * "list". A non-zero code shows a network-error hint instead.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using com.avalon.constant;
using com.game.core;
using com.avalon.entity;
using UnityEngine;

namespace com.avalon.commander
{
	public class GetFriendlistCommand : AvalonBaseCommander
	{

		public override void Execute (INotification notification)
		{

			// A missing key or wrong JSON type in any entry throws, is logged here, and ends the
			// command with no notification, so one bad entry drops the whole list.
			try {
				JsonPacket packet = notification.Body as JsonPacket;
				int code = packet.GetInt (Constants.CODE); 
				GameEvent events = new GameEvent (code);
				if (code == 0) {
					List<FriendshipVO> friendlist = new List<FriendshipVO> ();
					foreach (LitJson.JsonData item in packet.GetData ("list")) {
						FriendshipVO firendshipVO = new FriendshipVO ();
						// The friend's player id comes from "friendId", while "id" below is the
						// friendship record's own id.
						firendshipVO.Player.Id = (int)item ["friendId"];
						firendshipVO.Player.Nickname = item ["nickname"].ToString ();
						firendshipVO.Id = (int)item ["id"];
						firendshipVO.Player.Sex = (byte)(int)item ["sex"];
						firendshipVO.Player.Head = item ["headImgUrl"].ToString ();
						friendlist.Add (firendshipVO);
					}
					events.putData<List<FriendshipVO>> ("list", friendlist);

					SendNotification (AvalonConstants.ON_GET_FRIEND_LIST, events);
				} else {
					SendNotification (AvalonConstants.HINT_INFO, MSG.NETWORK_ERROR);
				}
			} catch (System.Exception e) {
				Debug.Log ("GetFriendlistCommand.cs: " + e.Message);
			}	
		}
		    
	}
}
