/*
 * Turns a personal-message list reply into PersonalMessageVO objects and publishes them under
 * "list" along with the packet's "totalCount". A non-zero code shows a network-error hint.
 */
using PureMVC.Interfaces;
using com.avalon.constant;
using System.Collections.Generic;
using UnityEngine;
using com.game.core;
using com.avalon.entity;

namespace com.avalon.commander
{
	public class GetPersonalInfoListCommand : AvalonBaseCommander
	{
		public override void Execute (INotification notification)
		{

			try {
				JsonPacket packet = notification.Body as JsonPacket;
				int code = packet.GetInt (Constants.CODE); 
				GameEvent events = new GameEvent (code);
				if (code == 0) {
					int totalCount = packet.GetInt ("totalCount");
					LitJson.JsonData jd = packet.GetData ("list");
					List<PersonalMessageVO> personalMessageList = new List<PersonalMessageVO>();
					// The list and the count go into the event before the loop fills the list, but
					// a throw mid-loop still ends the command without sending anything.
					events.putData<List<PersonalMessageVO>> ("list", personalMessageList);
					events.putData<int>("totalCount",totalCount);
					foreach (LitJson.JsonData data in jd) {
						PersonalMessageVO pmv = new PersonalMessageVO ();
						pmv.Id = (int)data ["id"];
						// "r" fills HasBeenRead, and the bool cast throws if the value is not a
						// JSON boolean.
						pmv.HasBeenRead = (bool)data ["r"];
						pmv.ToPlayer = (int)data ["toPlayer"];
						pmv.FromPlayer = (int)data ["fromPlayer"];
						// CreateTime is kept as the raw long, not converted to a DateTime as in
						// the friend-request list.
						pmv.CreateTime = (long)data ["createTime"];
						pmv.FromPlayerHead = data ["fromPlayerHead"].ToString ();
						pmv.ToPlayerNickname = data ["toPlayerNickname"].ToString ();
						pmv.FromPlayerNickname = data ["fromPlayerNickname"].ToString ();
						pmv.Content = data ["content"].ToString ();
						personalMessageList.Add (pmv);
					}
					SendNotification (AvalonConstants.ON_GET_PERSONAL_INFO_LIST, events);

				} else {
					SendNotification (AvalonConstants.HINT_INFO, MSG.NETWORK_ERROR);
				}
			} catch (System.Exception e) {
				Debug.Log ("GetPersonalInfoListCommand.cs: " + e.Message);
			}
		
		}
	}
}
