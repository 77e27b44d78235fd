/*
 * Rebuilds a finished game's ScoreBoard from a game-detail reply and sends it with
 * ON_GET_GAME_BY_ID. Players come from the "jsonData" string, while missions, check list and kill
 * index come from the nested form JSON. Players are built first because missions and teams look
 * them up by seat index through findItem. Any error is logged with its stack trace and nothing is
 * sent.
 */
using PureMVC.Interfaces;
using com.avalon.constant;
using System;
using com.avalon.entity;
using UnityEngine;
using LitJson;

namespace com.avalon.commander
{
	public class LoadGameCommander : AvalonBaseCommander
	{
		public override void Execute (INotification notification)
		{
			
			try {
				com.game.core.JsonPacket packet = notification.Body as com.game.core.JsonPacket;
				int gameResult = packet.GetInt ("gameResult");
				long startTime = packet.GetLong ("startTime");
				long stopTime = packet.GetLong ("stopTime");
				string jsonData = packet.GetString ("jsonData");
				string roomName = packet.GetString ("roomName");
				int mvpPlayerIndex = packet.GetInt ("mvp");
				// form's "jsonData" is itself a JSON string, parsed again on the next line.
				LitJson.JsonData form = ((packet.GetData ("form")) ["jsonData"]);
			

				LitJson.JsonData formJsonData = JsonMapper.ToObject (form.ToString ());
				LitJson.JsonData missions = formJsonData ["missions"];
				LitJson.JsonData checkList = formJsonData ["checkList"];
				int killed = (int)(formJsonData ["killed"]);
				ScoreBoard scoreBoard = new ScoreBoard ();
				scoreBoard.GameResult.startTime = startTime;
				scoreBoard.GameResult.stopTime = stopTime;
				scoreBoard.GameResult.roomName = roomName;
				scoreBoard.GameResult.GameResult = gameResult;
				scoreBoard.GameResult.mvp = mvpPlayerIndex;

				scoreBoard.GameResult.killed = killed;

				LitJson.JsonData players = JsonMapper.ToObject (jsonData);
				foreach (LitJson.JsonData loop in players) {
		
					PlayerItem playerItem = new PlayerItem ();
					playerItem.Index = (int)loop ["index"];
					playerItem.Role = (int)loop ["role"];
					playerItem.Player = (int)loop ["player"];
					playerItem.Nickname = loop ["nickname"].ToString ();
					playerItem.Head = loop ["head"].ToString ();
					// killed and mvp are seat indices, so the matching PlayerItem gets its flag.
					// For example, killed 3 marks the item whose Index is 3.
					if (playerItem.Index == killed) {
						playerItem.killed = true;
					}
					if (playerItem.Index == mvpPlayerIndex) {
						playerItem.mvp = true;
					}
					scoreBoard.GameResult.Items.Add (playerItem);
				}
				foreach (LitJson.JsonData loop in checkList) {
					// CheckList is keyed by checker seat index with the target seat index as
					// value, so a repeated checker keeps only its last target.
					scoreBoard.CheckList [(int)loop ["checkerIndex"]] = (int)loop ["targetIndex"];
				}
				int round = 0;
				foreach (LitJson.JsonData loop in missions) {
					ScoreBoardMission mission = new ScoreBoardMission ();
					scoreBoard.Missions.Add (mission);
					// round and team.Index are zero-based counters of the array positions.
					mission.round = round;

					LitJson.JsonData teamsData = loop ["team"];
					LitJson.JsonData protectData = loop ["protect"];
					LitJson.JsonData damageData = loop ["damage"];
					// Expedition maps a player item to true for protect and false for damage.
					// Damage is written second, so an index in both lists ends up false.
					foreach (LitJson.JsonData protectIndex in protectData) {
						PlayerItem pitem = scoreBoard.GameResult.findItem ((int)protectIndex);
						mission.Expedition [pitem] = true;
					}
					foreach (LitJson.JsonData damageIndex in damageData) {
						PlayerItem pitem = scoreBoard.GameResult.findItem ((int)damageIndex);
						mission.Expedition [pitem] = false;
					}



					int teamIndex = 0;
					foreach (LitJson.JsonData teamData in teamsData) {
						ScoreBoardTeam team = new ScoreBoardTeam ();
						team.Index = teamIndex;
						mission.Teams.Add (team);

						team.Leader = scoreBoard.GameResult.findItem ((int)teamData ["leader"]);

						//当次出征赞成反对和赞成数
						LitJson.JsonData voteResult = teamData ["voteResult"];
						// Result becomes 1 only when approvals are a strict majority of all
						// players in the game, not of votes cast. With 7 players, 4 approvals
						// gives 7-4=3<4, but 3 approvals leaves Result unset.
						int approve = 0;
						foreach (LitJson.JsonData vote in voteResult) {
							team.vote [scoreBoard.GameResult.findItem ((int)(vote ["index"]))] = (Boolean)vote ["value"];
							if ((Boolean)vote ["value"]) {
								approve++;
							}
						}
						if ((scoreBoard.GameResult.Items.Count - approve) < approve) {
							team.Result = 1;
						}


						foreach (LitJson.JsonData member in teamData ["members"]) {
							team.members.Add (scoreBoard.GameResult.findItem ((int)member));
						}
						teamIndex++;
					}
					mission.result = (int)loop ["result"];

					round++;
				}

				SendNotification (AvalonConstants.ON_GET_GAME_BY_ID, scoreBoard);
			} catch (Exception e) {
				Debug.Log ("LoadGameCommander:" + e);
			}

		}

	}

}
