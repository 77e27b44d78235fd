/*
 * Turns a league detail reply into a GameEvent. When the code is zero, league fields and a
 * RoomItem list are stored under string keys, and the event is sent as ON_LOAD_LEAGUE_DETAIL_INFO.
 * Code 1 sends one hint, and any other code sends MSG.NETWORK_ERROR as a hint. An exception is
 * only logged, so no notification follows it.
 */
using System;
using System.Collections.Generic;
using com.avalon.commander;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.proxy;
using com.avalon.utils;
using com.game.core;
using PureMVC.Interfaces;
using UnityEngine;

namespace com.avalon.command
{
	public class LoadLeagueDetailCommand : AvalonBaseCommander
	{
		public override void Execute(INotification notification)
		{
			try
			{
				JsonPacket jsonPacket = notification.Body as JsonPacket;
				int code = jsonPacket.GetInt(Constants.CODE);
				// The event carries the code but is sent only on success.
				GameEvent gameEvent = new GameEvent(code);
				if(code == 0)
				{
					string founder = jsonPacket.GetString("founder");//会长
					LitJson.JsonData leagueData = jsonPacket.GetData("league");
					int memberCount = jsonPacket.GetInt("memberCount");
					int rank = jsonPacket.GetInt("rank");
					int leagueId = (int)leagueData["id"];
					string leagueName = leagueData["name"].ToString();
					string des = leagueData["des"].ToString();
					long createTime = (long)leagueData["createTime"];
					int strength = (int)leagueData["shili"];
					string image = leagueData["image"].ToString();
					LitJson.JsonData roomData = jsonPacket.GetData("rooms");

					gameEvent.putData<int>("id", leagueId);
					gameEvent.putData<string>("founder", founder);
					// Consumers must read these exact keys. The name is stored as LeagueName, even
					// though the packet field is name.
					gameEvent.putData<string>("LeagueName", leagueName);
					gameEvent.putData<string>("des", des);
					gameEvent.putData<long>("createTime", createTime);
					gameEvent.putData<int>("shili", strength);
					gameEvent.putData<string>("image", image);
					gameEvent.putData<int>("memberCount", memberCount);
					// The rank is shifted by one before it is stored: a packet rank of 0 becomes 1
					// in the event.
					gameEvent.putData<int>("rank", rank + 1);
					List<RoomItem> rooms = new List<RoomItem>();

					// Each room sets only Id, Name, Level and Des, leaving the other RoomItem
					// fields at their defaults.
					foreach (LitJson.JsonData data in roomData)
					{
						RoomItem roomItem = new RoomItem();
						roomItem.Id = (int)data["id"];
						roomItem.Name = data["name"].ToString();
						roomItem.Level = (int)data["level"];
						roomItem.Des = data["des"].ToString();
						rooms.Add(roomItem);
					}
					gameEvent.putData<List<RoomItem>>("rooms", rooms);

					SendNotification(AvalonConstants.ON_LOAD_LEAGUE_DETAIL_INFO, gameEvent);
				}
                else if (code == 1)
                {
                    SendNotification(AvalonConstants.HINT_INFO, "你还没有加入公会，请先加入公会");
                }
                else
                {
                    SendNotification(AvalonConstants.HINT_INFO, MSG.NETWORK_ERROR);
                }
			}
			catch (Exception e)
			{
                Debug.Log("LoadMyLeagueCommand.cs: " + e.Message);
			}
		}
	}
}
