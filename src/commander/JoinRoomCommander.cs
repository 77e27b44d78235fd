using PureMVC.Interfaces;
using com.avalon.entity;
using com.avalon.constant;
using com.game.core;
using System;
using UnityEngine;

namespace com.avalon.commander
{
	/// <summary>
	/// Rebuilds the whole local room from a join reply. Code 1 means the room no longer exists and
	/// code 2 means the password is wrong.
	/// </summary>
	public class JoinRoomCommander : AvalonBaseCommander
	{
		public override void Execute (INotification notification)
		{
			JsonPacket packet = notification.Body as JsonPacket;
			int code = packet.GetInt (Constants.CODE);
			switch (code) {
			case 0:
				Account account = App.getAccount (m_AppId);
				// The account's per-room state is reset before a new Room is built.
				account.reset();
				account.SetState(0);
				account.Index = -1;
				account.IsMute = false;
				LitJson.JsonData room = packet.GetData ("room");
				Room r = new Room (m_AppId);
				// The room is registered before it is filled. Other code that looks it up by app
				// id will see it while it is still partly built.
				App.addRoom (m_AppId, r);
				r.Name = room ["name"].ToString ();
				r.Pwd = room ["pwd"].ToString ();
				r.Des = room ["des"].ToString ();
				r.Type = (int)room ["type"];
				r.Id = (int)room ["id"];
				r.SetState((int)room ["state"]);
				r.Level =(int) room["level"];

				if (room.Contains ("action")) {
					account.IsAction = (Boolean)room ["action"];
				}

				//观众
				foreach (LitJson.JsonData loop in (LitJson.JsonData) room ["viewers"]) {
		
					Player loop_player;

					// If the entry is the local player, the shared Account object is reused, so
					// the room and the account point to the same instance.
					if (account.Id == (int)loop["id"]) {
						loop_player = account;
					} else {
						loop_player = new Player ();
					}
					loop_player.copyFrom (loop);
					// Viewers have no seat, so their index is -1.
					loop_player.Index = -1;
					r.addViewer (loop_player);
				}
					
				r.League = (int)room ["league"];

				//参加游戏
				foreach (LitJson.JsonData loop in (LitJson.JsonData) room ["players"]) {
		
					Player loop_player;

					if (account.Id == (int)loop["id"]) {
						loop_player = account;


					} else {
						loop_player = new Player ();
					}
					loop_player.copyFrom (loop);
					// This seat index is the key used later by the fairy, tags, roles, checks and
					// mission data. Players must be added before those are resolved.
					loop_player.Index = (short)(int)loop ["index"];
					r.addPresent (loop_player);
				
					// A seated player in state 4, 9 or 1 has an active stream. The local player
					// publishes and any other player is played.
					if (loop_player.GetState().Id() == 4 ||  loop_player.GetState().Id() ==9|| loop_player.GetState().Id()==1) {
						if (loop_player.Id == account.Id) {

							account.startPublish();

						} else {
							account.startPlay (loop_player.Id);
						}
					}
				}
					
					
				if (room.Contains ("fairy")) {
					// findPlayerFromPresentByIndex needs the players loop above to have run first.
					Player fairy = r.findPlayerFromPresentByIndex ((int)(room ["fairy"]));
					r.Fairy = fairy;
				}

				if (room.Contains ("checkList")) {
					foreach (LitJson.JsonData loop in (LitJson.JsonData) room ["checkList"]) {
						int checkIndex = (int)loop ["checkerIndex"];
						int targetIndex = (int)loop ["targetIndex"];
						r.pushCheck (new Checker ((short)checkIndex, (short)targetIndex));


					}
				}
				foreach (LitJson.JsonData loop in (LitJson.JsonData) room ["tags"]) {
					int index = (int)loop ["index"];
					int tag = (int)loop ["tag"];
					// "tags" is read with no Contains check, unlike the other optional fields.
					r.findPlayerFromPresentByIndex (index).Tag = (Role)tag;

				}
				if (room.Contains ("roles")) {
					foreach (LitJson.JsonData loop in (LitJson.JsonData) room ["roles"]) {
						int index = (int)loop ["index"];
						int role = (int)loop ["role"];
						r.findPlayerFromPresentByIndex (index).Role = (Role)role;
					}
				}

				r.EventTime = (int)room ["time"];  
				r.TotalTime = (int)room ["totalTime"];  
				// The total time is raised to at least the event time, so that a ratio like
				// EventTime/TotalTime stays at 1 or below. For example, time=40 with totalTime=30
				// gives TotalTime=40.
				if (r.EventTime > r.TotalTime) {
					r.TotalTime = r.EventTime;
				}

				if (room.Contains ("micQueue")) {
					foreach (LitJson.JsonData l in (LitJson.JsonData) room ["micQueue"]) {
						// The mic queue holds player ids, not seat indexes.
						Player p = r.findPlayerFromPresentById ((int)l);
						r.addMicQueue (p);
					}
				}
							

				if (room.Contains ("missionData")) {
					foreach (LitJson.JsonData loop in (LitJson.JsonData) room ["missionData"]) {

						Mission mission = r.newMission ();
						//组队数据
						if (loop.Contains ("teamData")) {
							foreach (LitJson.JsonData looper in (LitJson.JsonData) loop ["teamData"]) {
								Team team = mission.newTeam ();
								team.Leader = (int)looper ["leader"];

								if (looper.Contains ("members")) {
									foreach (var members in (LitJson.JsonData) looper ["members"]) {
										// Members are parsed from their string form as short seat
										// indexes.
										team.addMember (short.Parse (members.ToString ()));
									}
								}


								if (looper.Contains ("vote")) {
									foreach (LitJson.JsonData vote in (LitJson.JsonData) looper ["vote"]) {
										team.addVote ((int)vote ["index"], (bool)vote ["value"]);
									}
								}
							}

						}
						//出征结果
						if (loop.Contains ("missionResult")) {
							LitJson.JsonData missionResult = loop ["missionResult"];
							// The int is narrowed to short and then cast to the GameResult enum.
							mission.Result = (GameResult)(short)(int)(missionResult ["ret"]);
							mission.Damage = (short)(int)(missionResult ["damage"]);
							mission.Protect = (short)(int)(missionResult ["protect"]);

						}

					}

				}


				SendNotification (AvalonConstants.JOIN_ROOM, r);
				break;
			case 1:
				SendNotification (AvalonConstants.HINT_INFO, "房间已经不存在");
				break;
			case 2:
				SendNotification (AvalonConstants.HINT_INFO, "密码错误");
				break;
			}
		}

	}
}
