/*
 * Handles the server's reply to creating a room. When the code is zero, it builds a RoomItem from
 * the packet, adds it to the lobby for this app id, and sends CREATE_TEMP_ROOM with that item as
 * body. Any other code sends a fixed hint string instead. An exception is logged, and its stack
 * trace goes to AvalonProxy.sendError under the account id.
 */
using System;
using PureMVC.Interfaces;
using com.avalon.constant;
using UnityEngine;
using com.avalon.commander;
using com.avalon.entity;
using com.avalon.proxy;
using com.game.core;
namespace com.avalon.command
{
	public class CreateRoomCommand : AvalonBaseCommander
	{
		public override void Execute(INotification notification)
		{
			try
			{
				JsonPacket jsonPacket = notification.Body as JsonPacket;
				int code = jsonPacket.GetInt(Constants.CODE);
				if (code == 0)
				{
					string roomName = jsonPacket.GetString("name");
					int level = jsonPacket.GetInt("level");
					int roomId = jsonPacket.GetInt("id");

					// When the packet omits these keys, maxPlayerCount stays 6 and pwd stays
					// empty. For example, a packet with no maxPlayerCount key yields a room of 6.
					int maxPlayerCount = 6;
					string pwd = "";
					if (jsonPacket.Contains("maxPlayerCount"))
					{
						maxPlayerCount = jsonPacket.GetInt("maxPlayerCount");
					}
					if (jsonPacket.Contains("password"))
					{
						pwd = jsonPacket.GetString("password");
					}

					Lobby lobby = App.getLobby(m_AppId);
					RoomItem newRoom = new RoomItem();
					newRoom.Id = roomId;
					newRoom.Level = level;
					newRoom.Name = roomName;
					newRoom.Pwd = pwd;
					newRoom.MaxPlayerCount = maxPlayerCount;
					// The room enters the lobby before the notification goes out, so
					// CREATE_TEMP_ROOM listeners can already find it there.
					lobby.addRoomItem(newRoom);

					SendNotification(AvalonConstants.CREATE_TEMP_ROOM, newRoom);
				}
				else
				{
					SendNotification(AvalonConstants.HINT_INFO, "您没有权限执行此操作");
				}
			}
			catch (Exception e)
			{
				string stackTrace = e.StackTrace;
				Debug.Log(stackTrace);
				Account account = App.getAccount(m_AppId);
				AvalonProxy proxy = this.Facade.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
				proxy.sendError(account.Id, stackTrace);
			}
		}
	}
}
