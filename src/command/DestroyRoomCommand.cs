/*
 * Handles a room removal: it reads roomId, removes that room from this app's lobby, and then sends
 * DESTROY_TEMP_ROOM with the int id as body. No result code is checked. A failure is logged, and
 * its stack trace is sent through AvalonProxy.sendError.
 */
using System;
using PureMVC.Interfaces;
using com.avalon.constant;
using com.game.core;
using UnityEngine;
using com.avalon.commander;
using com.avalon.entity;
using com.avalon.proxy;

namespace com.avalon.command
{
	public class DestroyRoomCommand : AvalonBaseCommander
	{
		public override void Execute(INotification notification)
		{
			try
			{
				JsonPacket jsonPacket = notification.Body as JsonPacket;
				int roomId = jsonPacket.GetInt("roomId");
				Lobby lobby = App.getLobby(m_AppId);
				lobby.removeRoom(roomId);
				SendNotification(AvalonConstants.DESTROY_TEMP_ROOM, roomId);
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
