/*
 * Converts a game-history reply into GameResultVO objects and publishes them under "list". Each
 * object carries the per-player index, role and player id decoded from a nested JSON string. A
 * non-zero code shows a network-error hint.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using com.avalon.constant;
using com.game.core;
using com.avalon.entity;
using LitJson;
using UnityEngine;

namespace com.avalon.commander
{
	public class GetGameResultListCommand : AvalonBaseCommander
	{

		public override void Execute (INotification notification)
		{
		
			try{
				JsonPacket packet = notification.Body as JsonPacket;
				int code = packet.GetInt (Constants.CODE); 
				GameEvent events = new GameEvent (code);
				if (code == 0) {
					List<GameResultVO> gameResultList = new List<GameResultVO> ();
					events.putData<List<GameResultVO>> ("list", gameResultList);
					foreach (LitJson.JsonData item in packet.GetData ("gameList")) {

						GameResultVO gameResult = new GameResultVO ();
						gameResult.startTime = (long)item ["startTime"];
						// The game id is read as a string, unlike the int room id below.
						gameResult.GameId = (string)item ["id"];

						gameResult.GameResult = (int)item ["gameResult"];
						gameResult.roomName = (string)item ["roomName"];
						gameResult.roomId = (int)item ["roomId"];
						// Each game's "jsonData" is a JSON document stored as a string, so it is
						// parsed again with JsonMapper.ToObject and iterated as an array of player
						// entries.
						LitJson.JsonData jsonData = JsonMapper.ToObject (item ["jsonData"].ToString ());
						foreach (LitJson.JsonData entry in jsonData) {
							PlayerItem playerItem = new PlayerItem ();
							playerItem.Index = (int)entry ["index"];
							playerItem.Role = (int)entry ["role"];
							playerItem.Player = (int)entry ["player"];
							gameResult.Items.Add (playerItem);
						}
						gameResultList.Add (gameResult);
					}
					SendNotification (AvalonConstants.ON_GET_GAME_RESULT_LIST, events);
				} else {
					SendNotification (AvalonConstants.HINT_INFO, MSG.NETWORK_ERROR);
				}
			} catch (System.Exception e) {
				Debug.Log ("GetGameResultListCommand.cs: " + e.Message);
			}
					
		}

	}
}
