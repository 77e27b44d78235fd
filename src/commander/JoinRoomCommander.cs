/*
 * Builds the client's Room from a join-room reply and sends it with JOIN_ROOM. On code 0 the
 * account is reset and a new Room is registered for this app. The room's fields, viewers, seated
 * players, fairy, check list, tags, roles, timers, mic queue and mission history are then read in
 * that order. Codes 1 and 2 show room-gone and wrong-password hints. Nothing here catches
 * exceptions, so malformed room data throws out of Execute.
 */
using PureMVC.Interfaces;
using com.avalon.entity;
using com.avalon.constant;
using com.game.core;
using com.avalon.state;
using System;
using UnityEngine;

namespace com.avalon.commander
{
	public class JoinRoomCommander : AvalonBaseCommander
	{
		public override void Execute (INotification notification)
		{
			JsonPacket packet = notification.Body as JsonPacket;
			int code = packet.GetInt (Constants.CODE);
			switch (code) {
			case 0:
				Account account = App.getAccount (m_AppId);
				// The account is reset, set idle and given index -1, the same index viewers get,
				// before the room data may place it as a viewer or a seated player.
				account.reset();
				account.SetState(PlayerState.IDLE);
				account.Index = -1;
				account.IsMute = false;
				LitJson.JsonData room = packet.GetData ("room");
				Room r = new Room (m_AppId);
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
				foreach (LitJson.JsonData loop in room ["viewers"]) {
		
					Player player;

					// When the entry is the local player, the account object itself is updated and
					// added to the room instead of a new Player.
					if (account.Id == (int)loop["id"]) {
						player = account;
					} else {
						player = new Player ();
					}
					player.copyFrom (loop);
					player.Index = -1;
					r.addViewer (player);
				}
					
				r.League = (int)room ["league"];

				//参加游戏
				foreach (LitJson.JsonData loop in room ["players"]) {
		
					Player player;

					if (account.Id == (int)loop["id"]) {
						player = account;


					} else {
						player = new Player ();
					}
					player.copyFrom (loop);
					// Seated players take their index from the entry, while the viewers above all
					// get -1.
					player.Index = (short)(int)loop ["index"];
					r.addPresent (player);
				
					// A player in one of the three speaking states that LeaveRoomCommander also
					// checks starts audio. The local player publishes, and anyone else is played
					// back through the account.
					if (player.GetState().Id() == AbsPlayerState.IN_GAME_SPEAK ||  player.GetState().Id() ==AbsPlayerState.ASSASSINATE|| player.GetState().Id()==AbsPlayerState.IN_IDLE_SPEAK) {
						if (player.Id == account.Id) {

							account.startPublish();

						} else {
							account.startPlay (player.Id);
						}
					}
				}
					
					
				if (room.Contains ("fairy")) {
					// "fairy" is a seat index, so the players loop must run first for
					// findPlayerFromPresentByIndex to find it.
					Player fairy = r.findPlayerFromPresentByIndex ((int)(room ["fairy"]));
					r.Fairy = fairy;
				}

				if (room.Contains ("checkList")) {
					foreach (LitJson.JsonData loop in room ["checkList"]) {
						int checkerIndex = (int)loop ["checkerIndex"];
						int targetIndex = (int)loop ["targetIndex"];
						r.pushCheck (new Checker ((short)checkerIndex, (short)targetIndex));


					}
				}
				foreach (LitJson.JsonData loop in room ["tags"]) {
					int index = (int)loop ["index"];
					int tag = (int)loop ["tag"];
					r.findPlayerFromPresentByIndex (index).Tag = (Role)tag;

				}
				if (room.Contains ("roles")) {
					foreach (LitJson.JsonData loop in room ["roles"]) {
						int index = (int)loop ["index"];
						int role = (int)loop ["role"];
						r.findPlayerFromPresentByIndex (index).Role = (Role)role;
					}
				}

				r.EventTime = (int)room ["time"];  
				r.TotalTime = (int)room ["totalTime"];  
				// TotalTime is raised to at least EventTime. For example, time 40 with totalTime
				// 30 leaves both at 40.
				if (r.EventTime > r.TotalTime) {
					r.TotalTime = r.EventTime;
				}

				if (room.Contains ("micQueue")) {
					foreach (LitJson.JsonData playerId in room ["micQueue"]) {
						// Mic queue entries are player ids, not seat indices, so they are resolved
						// with findPlayerFromPresentById.
						Player player = r.findPlayerFromPresentById ((int)playerId);
						r.addMicQueue (player);
					}
				}
							

				if (room.Contains ("missionData")) {
					foreach (LitJson.JsonData loop in room ["missionData"]) {

						Mission mission = r.newMission ();
						//组队数据
						if (loop.Contains ("teamData")) {
							foreach (LitJson.JsonData teamData in loop ["teamData"]) {
								Team team = mission.newTeam ();
								team.Leader = (int)teamData ["leader"];

								if (teamData.Contains ("members")) {
									foreach (var member in teamData ["members"]) {
										team.addMember (short.Parse (member.ToString ()));
									}
								}


								if (teamData.Contains ("vote")) {
									foreach (LitJson.JsonData vote in teamData ["vote"]) {
										team.addVote ((int)vote ["index"], (bool)vote ["value"]);
									}
								}
							}

						}
						//出征结果
						if (loop.Contains ("missionResult")) {
							LitJson.JsonData missionResult = loop ["missionResult"];
							// "ret" is unboxed to int and narrowed to short before the enum cast,
							// and damage and protect are narrowed to short the same way.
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
