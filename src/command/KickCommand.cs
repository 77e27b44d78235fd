/*
 * Handles a kick result in the current room. When the code is zero, it posts a system message
 * naming the taker and the kicked player, stops the matching voice stream, sends ON_KICK with the
 * kicked Player, and sets that player to EMPTY. Any other code sends a fixed hint.
 */
using System;
using com.avalon.commander;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.proxy;
using com.game.core;
using PureMVC.Interfaces;
using UnityEngine;

namespace com.avalon.command
{
	public class KickCommand: AvalonBaseCommander
	{
		public override void Execute(INotification notification)
		{
			try
			{
				JsonPacket jsonPacket = notification.Body as JsonPacket;
				int code = jsonPacket.GetInt(Constants.CODE);
				if(code == 0)
				{
					int playerId = jsonPacket.GetInt("playerId");
					int takerId = jsonPacket.GetInt("taker");
					Room room = App.getRoom(m_AppId);
					Player playerTaker = room.findPlayer(takerId);
					Player playerKicked = room.findPlayer(playerId);
					// The two format arguments go in order: taker nickname first, then the kicked
					// player's nickname.
					room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MSGType.SYSTEM, "mes1029", playerTaker.Nickname, playerKicked.Nickname);
					Account account = App.getAccount(m_AppId);
					// If the local account is the one kicked, it stops its own publishing when
					// speaking and also gets a hint naming the taker. Otherwise only playback of
					// the kicked player's stream stops, and only when that player is speaking.
					if(account.Id == playerKicked.Id)
					{
						if(account.GetState().Id() == PlayerState.SPEAKING)
						{
							account.stopPublish();
						}
						SendNotification(AvalonConstants.ON_KICK, playerKicked);
						SendNotification(AvalonConstants.HINT_INFO, string.Format("你被{0}请出房间", playerTaker.Nickname));
					}
					else
					{
						if(playerKicked.GetState().Id() == PlayerState.SPEAKING)
						{
							account.stopPlay(playerKicked.Id);
						}
						SendNotification(AvalonConstants.ON_KICK, playerKicked);

					}
					// PureMVC delivers notifications synchronously, so ON_KICK handlers still see
					// the kicked player's state from before this reset.
					playerKicked.SetState(PlayerState.EMPTY);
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
